// Stand-in for Unity's engine (not Unity itself): application, screen, log, audio, JSON and scene members Obdatec calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        Android,
        LinuxEditor
    }

    public static class Application
    {
        // The host sets these; the stand-in runs as the Linux editor by default.
        public static RuntimePlatform platform { get; set; }
        public static string productName { get; set; }
        public static string streamingAssetsPath { get; set; }

        public static event Action quitting;

        static Application()
        {
            Reset();
        }

        /// <summary>
        /// Only raises quitting and returns, while Unity's Quit ends the player.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }

        internal static void Reset()
        {
            platform = RuntimePlatform.LinuxEditor;
            productName = "Game";
            streamingAssetsPath = AppContext.BaseDirectory + "StreamingAssets";
            quitting = null;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable, with fixed defaults; Unity's Screen.width and height are read-only and come
        /// from the display.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    /// <summary>
    /// Public fields only, as Unity's JsonUtility; Newtonsoft.Json does the work.
    /// </summary>
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return base.GetSerializableMembers(objectType).Where(m => m is FieldInfo).ToList();
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly() };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "SampleScene";

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        /// <summary>
        /// Only records the name, unlike Unity's LoadScene, which also loads the scene and destroys
        /// its objects.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            active = sceneName;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.Android
{
    // Empty: Obdatec only names the namespace.
    public class Permission
    {
    }
}
