using UnityEngine;

namespace Obdatec.Extend
{
    /// <summary>
    /// One component per manager, on a GameObject named after the manager so that native replies
    /// reach it by name. Instance does not call init; the game does.
    /// </summary>
    public class MonoSingleton<T, I> : MonoBehaviour where T : MonoSingleton<T, I>
    {
        protected static T mInstance;

        /// <summary>
        /// The platform backend that init creates.
        /// </summary>
        protected internal I mInterface;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(obj);
                    mInstance = obj.AddComponent<T>();
                }
                return mInstance;
            }
        }
    }
}
