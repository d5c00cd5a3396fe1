/*
 * Desktop payment backend that keeps every PayBase default except exit support, which it reports
 * as false.
 */
namespace Obdatec
{
    class PayPc : PayBase
    {
        public override bool IsSupportExit()
        {
            return false;
        }
    }
}
