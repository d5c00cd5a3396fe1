/*
 * Payment outcome: success, failure, or cancellation.
 */
namespace Obdatec
{
    public enum PayStatus
    {
        PaySuccess,
        PayFail,
        PayCancel
    }
}
