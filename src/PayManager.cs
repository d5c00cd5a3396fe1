/*
 * Single entry point for payments and related platform queries: init picks PayAndroid on Android
 * and PayPc elsewhere, and every other method forwards to that backend. Order methods store one
 * callback and then start the order. The platform later reports the outcome as a
 * "payId#status#userData" string to PayCheckCallBack, which parses it, runs the stored callback
 * once and clears that pay id from the lost-pay list. Only one order can be awaited at a time.
 */
using System;
using UnityEngine;
using Obdatec;
using Obdatec.Extend;

namespace Obdatec
{
	public class PayManager : MonoSingleton<PayManager, PayBase>, SingletonInterface<PayManager>
    {
        /// <summary>
        /// The single pending order callback. A second order started before the first reply
        /// replaces it, and the first caller is then never called back.
        /// </summary>
        private Action<PayStatus, int, string> payCallFun;

        /// <summary>
        /// Creates the backend only once; every other method dereferences mInterface, so init must
        /// have run first.
        /// </summary>
        public void init()
        {
            if (mInterface == null)
            {
                mInterface = Application.platform == RuntimePlatform.Android ? new PayAndroid() : new PayPc();
                mInterface.init();
            }
        }

        public void OrderPay(int payId, Action<PayStatus, int, string> callFun)
        {
            // Stored before the backend call so that a reply arriving during that call finds it.
            payCallFun = callFun;
            mInterface.OrderPay(payId);
        }

        public void OrderPay(int payId, int price, Action<PayStatus, int, string> callFun)
        {
            payCallFun = callFun;
            mInterface.OrderPay(payId, price);
        }

        public void OrderPay(int payId, string userData, Action<PayStatus, int, string> callFun)
        {
            payCallFun = callFun;
            mInterface.OrderPay(payId, userData);
        }

        public void OrderPay(int payId, int price, string userData, Action<PayStatus, int, string> callFun)
        {
            payCallFun = callFun;
            mInterface.OrderPay(payId, price, userData);
        }

        public void OrderPay(int payId, int price, int type, string userData, Action<PayStatus, int, string> callFun)
        {
            payCallFun = callFun;
            mInterface.OrderPay(payId, price, type, userData);
        }

        public int GetGiftCtrlFlagUse(int giftId)
        {
            return mInterface.GetGiftCtrlFlagUse(giftId);
        }

        public bool IsSupportExit()
        {
            return mInterface.IsSupportExit();
        }

        public void OpenExitGame()
        {
            mInterface.OpenExitGame();
        }

        public bool IsMoreGameBtn()
        {
            return mInterface.IsMoreGameBtn();
        }

        public void OpenMoreGame()
        {
            mInterface.OpenMoreGame();
        }

        public bool IsPayReady() 
        {
            return mInterface.IsPayReady();
        }

        public string GetDefaultFeeInfo() 
        {
            return mInterface.GetDefaultFeeInfo();
        }
        public int[] GetLostPayList() 
        { 
            return mInterface.GetLostPayList();
        }
        public void ClearPayList(int payId)
        {
            mInterface.ClearPayList(payId);
        }

        /// <summary>
        /// Example "12#Paysuccess#abc": index1 = 2 and index2 = 13, so payId is 12, the status text
        /// is "Paysuccess" and userData is "abc", giving (PaySuccess, 12, "abc"). With no callback
        /// waiting, the reply is ignored and ClearPayList is not called for it.
        /// </summary>
        public void PayCheckCallBack(string param)
        {
            if (payCallFun == null)
                return;
            // Needs two '#' and an integer first field; otherwise Substring or Convert.ToInt32
            // throws before any callback runs.
            int index1 = param.IndexOf('#');
            int index2 = param.IndexOf('#', index1 + 1);
            int payId = Convert.ToInt32(param.Substring(0, index1));
            string payStr = param.Substring(index1 + 1, index2 - index1 - 1);
            string userData = param.Substring(index2 + 1);
            // Status text is matched case-sensitively, and anything other than the three known
            // words stays PayFail.
            PayStatus result = PayStatus.PayFail;
            if (payStr.Equals("Paysuccess"))
            {
                result = PayStatus.PaySuccess;
            }
            else if (payStr.Equals("Payfail"))
            {
                result = PayStatus.PayFail;
            }
            else if (payStr.Equals("Paycancel"))
            {
                result = PayStatus.PayCancel;
            }
            // The callback is cleared before it runs, so it runs once per reply and an order made
            // from inside it keeps its own callback.
            Action<PayStatus, int, string> callFun = payCallFun;
            payCallFun = null;
            callFun(result, payId, userData);
            // Runs after the callback, so the id leaves the lost-pay list only once its result has
            // been handed on.
            ClearPayList(payId);
        }

        public int GetDefaultPayType()
        {
            return mInterface.GetDefaultPayType();
        }

        public bool IsBillingPointExist(string bp)
        {
            return mInterface.IsBillingPointExist(bp);
        }

        public int GetButtonType(int id)
        {
            return mInterface.GetButtonType(id);
        }

        public int GetMarketType() 
        {
            return mInterface.GetMarketType();
        }

        public void OrderPayWithType(int payId, int price, int payType, string userData, Action<PayStatus, int, string> callFun) 
        {
            payCallFun = callFun;
            mInterface.OrderPayWithType(payId, price, payType, userData);
        }

        public void OpenMarket(string packageName) 
        {
            mInterface.OpenMarket(packageName);
        }

        public void OpenAppraise() 
        {
            mInterface.OpenAppraise();
        }

        /// <summary>
        /// Uses the platform's exit dialog when the backend supports one; otherwise it activates
        /// every "ExitPanel" child found under any Canvas. PayPc returns false, so on PC the panel
        /// path is taken.
        /// </summary>
        public void ShowExitPanel()
        {
            if (IsSupportExit())
            {
                OpenExitGame();
            }
            else
            {
                // FindObjectsOfTypeAll also returns inactive canvases, so a panel under a hidden
                // canvas is activated too.
                object[] canvases = Resources.FindObjectsOfTypeAll(typeof(Canvas));
                foreach (Canvas canvas in canvases)
                {
                    Transform exitPanelTrans = Sys.FindChild(canvas.transform, "ExitPanel");
                    if (exitPanelTrans)
                    {
                        exitPanelTrans.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
