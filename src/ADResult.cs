/*
 * Outcome an ad callback receives: success, failure, or not ready.
 */
namespace Obdatec
{
    public enum ADResult
    {
        Success,
        Failed,
        NotReady
    }
}
