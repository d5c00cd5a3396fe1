// Stand-in for Unity's engine (not Unity itself): Java objects and classes, answered by JavaSide instead of a Java VM.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal string className;
        // The pairs of a java.util.HashMap.
        internal readonly Dictionary<object, object> pairs = new Dictionary<object, object>();

        internal AndroidJavaObject()
        {
        }

        /// <summary>
        /// The constructor arguments are ignored here, unlike Unity, which passes them to the Java
        /// constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = JavaSide.FindClass(className);
        }

        public void Call(string methodName, params object[] args)
        {
            JavaSide.Call<object>(this, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return JavaSide.Call<T>(this, methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            JavaSide.Call<object>(this, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return JavaSide.Call<T>(this, methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return JavaSide.GetStatic<T>(this, fieldName);
        }
    }
}
