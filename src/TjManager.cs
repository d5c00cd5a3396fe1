/*
 * Picks the analytics backend on the first init, TjAndroid on Android and TjPc elsewhere, and
 * forwards custom events to it; init must come first, since mInterface is null until then.
 */
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    /// <summary>
    /// Analytics facade.
    /// </summary>
    public class TjManager : MonoSingleton<TjManager, TjBase>, SingletonInterface<TjManager>
    {
        public void init()
        {
            if (mInterface == null)
            {
                mInterface = Application.platform == RuntimePlatform.Android ? new TjAndroid() : new TjPc();
                mInterface.init();
            }
        }

        public void TJCustomEvent(string eventId)
        {
            mInterface.TJCustomEvent(eventId);
        }
    }
}
