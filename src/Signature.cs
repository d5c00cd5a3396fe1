using System.Collections;
using UnityEngine.Events;

namespace Obdatec
{
    public class Signature
    {
        /// <summary>
        /// Asks the core backend whether the app's signature is inside the authorised channel: only
        /// "true" runs successCall, anything else failCall.
        /// </summary>
        public static IEnumerator CheckSignature(UnityAction successCall, UnityAction failCall)
        {
            if (CoreManager.Instance.mInterface.GetSignature() == "true")
            {
                successCall();
            }
            else
            {
                failCall();
            }
            yield break;
        }
    }
}
