/*
 * Android cash backend: each override forwards to the Android bridge singleton under a native
 * method name, passing its arguments in order. Nothing is returned here; CashManager pairs each
 * request with a callback that its GetCashInfoCallBack answers.
 */
namespace Obdatec
{
    using UnityEngine;

    using Obdatec.Extend;

    class CashAndroid : CashBase
    {
        public override void init()
        {

        }

        public override void setDomainType(DomainType type)
        {
            // The enum is sent as its int value.
            Singleton<AndroidBridge>.Instance.CallFun("setDomainType", (int)type);
        }

        public override void getCashConfig()
        {
            Singleton<AndroidBridge>.Instance.CallFun("getCashConfig");
        }

        public override void reportBalance(int redBalance, int videoNumbs)
        {
            Singleton<AndroidBridge>.Instance.CallFun("reportBalance", redBalance, videoNumbs);
        }

        public override void cashMoney(int type, string openid, string accessToken, float amount, int withdrawType)
        {
            Singleton<AndroidBridge>.Instance.CallFun("cashMoney", type, openid, accessToken, amount, withdrawType);
        }
    }
}
