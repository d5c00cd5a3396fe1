/*
 * PC cash backend that keeps every no-op default from CashBase.
 */
namespace Obdatec
{
    class CashPc : CashBase
    {

        public override void init()
        {

        }
    }
}
