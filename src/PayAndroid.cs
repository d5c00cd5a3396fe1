/*
 * Android backend for PayManager that sends order, exit, market and fee queries to native code
 * through the AndroidBridge singleton under fixed method names. Order calls return at once, and
 * their outcome comes back separately to PayManager.PayCheckCallBack. Query methods use the
 * generic CallFun<T> and return the native value typed as int, bool or string. The two
 * lost-payment methods go through a different bridge method, CallActivityFun, instead of CallFun.
 */
using UnityEngine;
using Obdatec;
using Obdatec.Extend;

namespace Obdatec
{
    class PayAndroid : PayBase
    {
        public override void init()
        {
        }

        /// <summary>
        /// All five OrderPay overloads share the native name "orderPay" and differ only in argument
        /// count and types, so the native side must offer a matching overload for each.
        /// </summary>
        public override void OrderPay(int payId)
        {
            Singleton<AndroidBridge>.Instance.CallFun("orderPay", payId);
        }

        public override void OrderPay(int payId, int price)
        {
            Singleton<AndroidBridge>.Instance.CallFun("orderPay", payId, price);
        }

        public override void OrderPay(int payId, string userData)
        {
            Singleton<AndroidBridge>.Instance.CallFun("orderPay", payId, userData);
        }

        public override void OrderPay(int payId, int price, string userData)
        {
            Singleton<AndroidBridge>.Instance.CallFun("orderPay", payId, price, userData);
        }

        /// <summary>
        /// Same argument shape as OrderPayWithType below, but sent under the "orderPay" name.
        /// </summary>
        public override void OrderPay(int payId, int price, int type, string userData)
        {
            Singleton<AndroidBridge>.Instance.CallFun("orderPay", payId, price, type, userData);
        }

        public override int GetGiftCtrlFlagUse(int giftId)
        {
            return Singleton<AndroidBridge>.Instance.CallFun<int>("getGiftCtrlFlagUse", giftId);
        }

        public override bool IsSupportExit()
        {
            return Singleton<AndroidBridge>.Instance.CallFun<bool>("isSupportExit");
        }

        public override void OpenExitGame()
        {
            Singleton<AndroidBridge>.Instance.CallFun("openExitGame");
        }

        public override bool IsMoreGameBtn()
        {
            return Singleton<AndroidBridge>.Instance.CallFun<bool>("isMoreGameBtn");
        }

        public override void OpenMoreGame()
        {
            Singleton<AndroidBridge>.Instance.CallFun("openMoreGame");
        }

        public override bool IsPayReady() 
        {
            return Singleton<AndroidBridge>.Instance.CallFun<bool>("isPayReady");
        }

        public override string GetDefaultFeeInfo() 
        {
            return Singleton<AndroidBridge>.Instance.CallFun<string>("getDefaultFeeInfo");
        }

        public override int GetDefaultPayType()
        {
            return Singleton<AndroidBridge>.Instance.CallFun<int>("getDefaultPayType");
        }

        public override bool IsBillingPointExist(string bp)
        {
            return Singleton<AndroidBridge>.Instance.CallFun<bool>("isBillingPointExist", bp);
        }

        public override int GetButtonType(int id)
        {
            return Singleton<AndroidBridge>.Instance.CallFun<int>("getButtonType", id);
        }

        public override int GetMarketType()
        {
            return Singleton<AndroidBridge>.Instance.CallFun<int>("getMarketType");
        }

        public override void OrderPayWithType(int payId, int price, int payType, string userData)
        {
            Singleton<AndroidBridge>.Instance.CallFun("orderPayWithType", payId, price, payType, userData);
        }

        public override void OpenMarket(string packageName)
        {
            Singleton<AndroidBridge>.Instance.CallFun("openMarket", packageName);
        }

        public override void OpenAppraise()
        {
            Singleton<AndroidBridge>.Instance.CallFun("openAppraise");
        }
        /// <summary>
        /// Returns an int array from the native "GetPayList" call. PayManager.PayCheckCallBack
        /// removes an id from that list with ClearPayList once the id's result has been delivered.
        /// </summary>
        public override int[] GetLostPayList() 
        {
            return Singleton<AndroidBridge>.Instance.CallActivityFun<int[]>("GetPayList");
        }
        public override void ClearPayList(int payId) 
        {
            Singleton<AndroidBridge>.Instance.CallActivityFun("ClearPayList", payId);
        }
    }
}
