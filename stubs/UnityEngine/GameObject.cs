// Stand-in for Unity's engine (not Unity itself): GameObject, only as Obdatec calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
            all.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// The first active object with that name, as Unity's Find.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs on the new component here, unlike Unity's AddComponent.
            return Attach((Component)Activator.CreateInstance(type));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only sets the flag; Unity also runs OnEnable or OnDisable on the components.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls the named method on every component that has it, with the value or, as Unity
        /// allows, with no argument.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A message with no receiver passes silently, while Unity's SendMessage by default
            // logs an error.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            transform.SetParent(null);
            components.ForEach(c => c.destroyed = true);
            destroyed = true;
            all.Remove(this);
        }
    }
}
