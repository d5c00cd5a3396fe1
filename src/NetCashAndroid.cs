/*
 * Forwards each cash-wallet request from NetCashManager to native Android code through the
 * AndroidBridge singleton. Each call passes a fixed native method name plus the caller's arguments
 * unchanged. None of these methods returns a value or waits for an answer. The manager queues a
 * callback per action before calling in, and matches replies to those queues in
 * NetCashManager.GetNetCashInfoCallBack. Most native names are the C# name in lower camel case,
 * but a few insert "Get", so renaming a method here must leave its string as it is.
 */
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    class NetCashAndroid : NetCashBase
    {

        /// <summary>
        /// Empty: calls go straight to the bridge, so the manager's init step has no work to do
        /// here.
        /// </summary>
        public override void init()
        {
        }

        public override void NetCashLogin()
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashLogin");
        }

        public override void NetCashGetUserInfo(string userId, string apiToken)
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetUserInfo", userId, apiToken);
        }

        public override void NetCashEnterWallet()
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashEnterWallet");
        }

        public override void NetCashBindWX(string openId, string accessToken, string nickName, string head)
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashBindWX", openId, accessToken, nickName, head);
        }

        public override void NetCashQuickAward(int ecpm, string scene, int isVideo)
        {
            // isVideo is an int flag passed through unchanged; the obsolete manager overload
            // always sends 1.
            Singleton<AndroidBridge>.Instance.CallFun("netCashQuickAward", ecpm, scene, isVideo);
        }

        public override void NetCashWithdraw(int drawType, float amount)
        {
            // drawType and amount are sent as int and float in that order, so the native signature
            // must accept them in this order.
            Singleton<AndroidBridge>.Instance.CallFun("netCashWithdraw", drawType, amount);
        }

        public override void NetCashLimitWithdraw(int drawType, float amount)
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashLimitWithdraw", drawType, amount);
        }

        public override void NetCashWXLogin(string openid, string accessToken, string nickName, string head)
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashWXLogin", openid, accessToken, nickName, head);
        }

        public override void NetCashGetPigglyInfo()
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetPigglyInfo");
        }

        public override void NetCashGetPiggly()
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetPiggly");
        }

        public override void NetCashRecordRequire(string requireType)
        {
            // The native name carries an extra "Get" that the C# name lacks, as do the
            // withdraw-config and require-withdraw calls below.
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetRecordRequire", requireType);
        }

        public override void NetCashWithDrawConfig()
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetWithDrawConfig");
        }

        public override void NetCashRequireWithDraw(string drawId, string userType, float amount)
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetRequireWithDraw", drawId, userType, amount);
        }

        public override void NetCashNewWithDraw(string drawId, string userType, float amount)
        {
            // Native name "netCashGetNewWithDraw".
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetNewWithDraw", drawId, userType, amount);
        }

        public override void NetCashGetCoins()
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashGetCoins");
        }

        public override void NetCashAwardCoins(int ecpm)
        {
            // ecpm goes across as a plain int, with no conversion on this side.
            Singleton<AndroidBridge>.Instance.CallFun("netCashAwardCoins", ecpm);
        }

        public override void NetCashWithDrawCoins(string userType, int drawType, float amount)
        {
            Singleton<AndroidBridge>.Instance.CallFun("netCashWithDrawCoins", userType, drawType, amount);
        }
    }
}
