// Stand-in for the Java side (the vendor SDK behind com.jalnolia.game.AndroidBridge and the game's activity),
// not that SDK: it records every call, answers from a table the host sets, refuses the signature check and
// answers every payment unpaid. Other native replies come from the host through GameObject.SendMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class JavaSide
    {
        const string HashMap = "java.util.HashMap";
        static readonly string[] classes = { "com.unity3d.player.UnityPlayer", "com.jalnolia.game.AndroidBridge", HashMap };
        static readonly AndroidJavaObject activity = new AndroidJavaObject { className = "com.unity3d.player.UnityPlayerActivity" };

        /// <summary>
        /// Every call on the bridge class or the activity, in order: "name(arg, arg)".
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>
        /// What a call that asks for a value answers, by method name.
        /// </summary>
        public static readonly Dictionary<string, object> Answers = new Dictionary<string, object>();

        /// <summary>
        /// The activity's lost orders: empty unless the host sets them.
        /// </summary>
        public static readonly List<int> PayList = new List<int>();

        internal static string FindClass(string className)
        {
            if (!classes.Contains(className))
            {
                throw new Exception("java.lang.ClassNotFoundException: " + className);
            }
            return className;
        }

        internal static T GetStatic<T>(AndroidJavaClass javaClass, string fieldName)
        {
            return fieldName == "currentActivity" ? (T)(object)activity : default(T);
        }

        internal static T Call<T>(AndroidJavaObject target, string methodName, object[] args)
        {
            if (target.className == HashMap)
            {
                target.pairs.TryGetValue(args[0], out object earlier);
                target.pairs[args[0]] = args[1];
                return (T)earlier;
            }
            string call = methodName + "(" + string.Join(", ", args.Select(Show)) + ")";
            Calls.Add(call);
            Console.WriteLine("java: " + call);
            switch (methodName)
            {
                case "orderPay":
                case "orderPayWithType":
                    string userData = args.OfType<string>().LastOrDefault() ?? "";
                    GameObject.Find("PayManager").SendMessage("PayCheckCallBack", args[0] + "#Payfail#" + userData);
                    break;
                case "getSignature":
                    return (T)(object)"false";
                case "GetPayList":
                    return (T)(object)PayList.ToArray();
                case "ClearPayList":
                    PayList.Remove((int)args[0]);
                    break;
            }
            if (Answers.TryGetValue(methodName, out object value))
            {
                return value is T answer ? answer : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)"";
            }
            return typeof(T).IsArray ? (T)(object)Array.CreateInstance(typeof(T).GetElementType(), 0) : default(T);
        }

        static string Show(object arg)
        {
            if (arg is AndroidJavaObject map)
            {
                return "{" + string.Join(", ", map.pairs.Select(p => p.Key + "=" + p.Value)) + "}";
            }
            return arg == null ? "null" : Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        internal static void Reset()
        {
            Calls.Clear();
            Answers.Clear();
            PayList.Clear();
        }
    }
}
