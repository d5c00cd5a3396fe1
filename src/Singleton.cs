namespace Obdatec.Extend
{
    /// <summary>
    /// A plain class created once, on first use, then initialised through OnSingletonInit.
    /// </summary>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        static T mInstance;

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                    mInstance.OnSingletonInit();
                }
                return mInstance;
            }
        }

        public virtual void OnSingletonInit()
        {
        }
    }
}
