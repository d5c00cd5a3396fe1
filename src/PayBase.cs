/*
 * Default behaviour for payment backends. Each method is virtual with either a no-op body or a
 * fixed answer, so a subclass overrides only what its platform supports. The defaults report
 * payment as ready, exit as supported, every billing point as present and no more-games button,
 * and numeric queries return 0.
 */
namespace Obdatec
{
	public abstract class PayBase
    {
        public virtual void init()
        {

        }

        public virtual void OrderPay(int payId)
        {
        }

        public virtual void OrderPay(int payId, int price)
        {
        }

        public virtual void OrderPay(int payId, string userData)
        {
        }

        public virtual void OrderPay(int payId, int price, string userData)
        {
        }

        public virtual void OrderPay(int payId, int price, int type, string userData)
        {
        }

        public virtual int GetGiftCtrlFlagUse(int giftId) 
        {
            return 0;
        }

        public virtual bool IsSupportExit()
        {
            // PayPc overrides this to false, which sends PayManager.ShowExitPanel down its
            // in-scene panel path.
            return true;
        }

        public virtual void OpenExitGame()
        {
        }

        public virtual bool IsMoreGameBtn()
        {
            return false;
        }

        public virtual void OpenMoreGame()
        {
        }

        public virtual bool IsPayReady() 
        {
            return true;
        }

        public virtual string GetDefaultFeeInfo() 
        {
            // Returns an empty string, not null, when a backend supplies no fee info.
            return "";
        }

        public virtual int GetDefaultPayType()
        {
            return 0;
        }

        public virtual bool IsBillingPointExist(string bp)
        {
            return true;
        }

        public virtual int GetButtonType(int id)
        {
            return 0;
        }

        public virtual int GetMarketType() 
        {
            return 0;
        }

        public virtual void OrderPayWithType(int payId, int price, int payType, string userData) 
        {
        }

        public virtual void OpenMarket(string packageName) 
        {
        }

        public virtual void OpenAppraise() 
        {
        }
        public virtual int[] GetLostPayList() 
        { 
            // The default lost-pay list is a one-element array holding 0, not an empty array.
            return new int[1];
        }
        public virtual void ClearPayList(int payId) 
        {
        }
    }
}
