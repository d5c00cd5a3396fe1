/*
 * Sends each custom event id to AndroidBridge as a tjCustomEvent call; it is TjManager's Android
 * backend.
 */
using Obdatec.Extend;

namespace Obdatec
{
    /// <summary>
    /// Android analytics backend.
    /// </summary>
    class TjAndroid : TjBase
    {
        public override void TJCustomEvent(string eventId)
        {
            AndroidBridge.Instance.CallFun("tjCustomEvent", eventId);
        }
    }
}
