/*
 * Front end for cash and red packet requests. init picks the Android or PC backend, and each
 * request overload stores the caller's callback in one shared slot before forwarding to the
 * backend. GetCashInfoCallBack parses the '#'-separated reply and answers that slot once. Because
 * there is only one slot, a new request replaces the callback of any request still waiting for its
 * reply.
 */
namespace Obdatec
{
    using System;
    using UnityEngine;

    using Extend;

    public class CashManager : MonoSingleton<CashManager, CashBase>, SingletonInterface<CashManager>
    {
        public delegate void RedPacketInfoCallback(bool result, string info);

        /// <summary>
        /// Creates the platform's backend once; repeated calls keep the existing instance.
        /// </summary>
        public void init()
        {
            if (this.mInterface == null)
            {
                this.mInterface = Application.platform == RuntimePlatform.Android ? new CashAndroid() : new CashPc();
                this.mInterface.init();
            }
        }

        /// <summary>
        /// Holds the callback of the latest request only; null means no reply is awaited.
        /// </summary>
        private RedPacketInfoCallback getRedPacketInfoCallFun = null;

        public void setDomainType(DomainType type)
        {
            this.mInterface.setDomainType(type);
        }

        [Obsolete("This function is obsolete")]
        public void getCashConfig()
        {
            this.mInterface.getCashConfig();
        }

        [Obsolete("This function is obsolete")]
        public void reportBalance(int redBalance, int videoNumbs)
        {
            this.mInterface.reportBalance(redBalance, videoNumbs);
        }

        [Obsolete("This function is obsolete")]
        public void cashMoney(int type, string openid, string accessToken, float amount, int withdrawType)
        {
            this.mInterface.cashMoney(type, openid, accessToken, amount, withdrawType);
        }

        public void getCashConfig(RedPacketInfoCallback callFun)
        {
            this.GetRedPacketInfo(callFun);
            this.mInterface.getCashConfig();
        }

        public void reportBalance(int redBalance, int videoNumbs, RedPacketInfoCallback callFun)
        {
            this.GetRedPacketInfo(callFun);
            this.mInterface.reportBalance(redBalance, videoNumbs);
        }

        public void cashMoney(int type, string openid, string accessToken, float amount, int withdrawType, RedPacketInfoCallback callFun)
        {
            this.GetRedPacketInfo(callFun);
            this.mInterface.cashMoney(type, openid, accessToken, amount, withdrawType);
        }

        /// <summary>
        /// Only stores the callback; nothing is sent to the backend.
        /// </summary>
        public void GetRedPacketInfo(RedPacketInfoCallback callFun)
        {
            this.getRedPacketInfoCallFun = callFun;
        }

        public void GetCashInfoCallBack(string result)
        {
            if (this.getRedPacketInfoCallFun == null)
            {
                return;
            }

            // Splits into at most three parts, so a '#' inside the last part is kept: "ok#T1#0"
            // gives info "ok", tradeNo "T1" and code "0". The reply must hold at least two '#'
            // characters, or the indexing throws.
            string[] redPacketInfos = result.Split(new char[] { '#' }, 3);

            string info = redPacketInfos[0];
            string tradeNo = redPacketInfos[1];
            //0:发红包成功；1:发红包失败；2:重复提交；3:红包总开关关闭

            string resultCode = redPacketInfos[2];
            bool isSuccess = false;
            // Only the exact code "0" counts as success; every other code, unknown ones included,
            // reports failure.
            if (resultCode.Equals("0"))
            {
                isSuccess = true;
            }
            // Cleared before the call so each request is answered once and a request made from
            // inside the callback keeps its own callback.
            RedPacketInfoCallback callFun = this.getRedPacketInfoCallFun;
            this.getRedPacketInfoCallFun = null;
            callFun(isSuccess, info);
        }
    }

}
