// Stand-in for Unity's engine (not Unity itself): Object and Resources, only as Obdatec calls them.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.DestroyTree();
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        // As in Unity, a destroyed object compares equal to null and tests false.
        static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public override bool Equals(object other)
        {
            return other is Object obj ? this == obj : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Every live object of the type, inactive ones included.
        /// </summary>
        public static Object[] FindObjectsOfTypeAll(System.Type type)
        {
            return GameObject.all.SelectMany(go => go.components.Cast<Object>().Prepend(go)).Where(type.IsInstanceOfType).ToArray();
        }
    }
}
