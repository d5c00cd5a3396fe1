/*
 * Android backend for PvpManager: each method forwards to a native method of the same name through
 * the AndroidBridge singleton. Arguments are passed in order and nothing is returned. Outcomes
 * come back separately as strings handled by PvpManager.GetPvpInfoCallBack.
 */
using UnityEngine;
using Obdatec;
using Obdatec.Extend;
namespace Obdatec
{
    class PvpAndroid : PvpBase
    {
        public override void init()
        {
        }

        /// <summary>
        /// Used for both guest and bound login; a guest login arrives here with three empty
        /// strings.
        /// </summary>
        public override void pvpLogin(string openId, string nickName, string head)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpLogin", openId, nickName, head);
        }

        public override void pvpGameStart(string matchId)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpGameStart", matchId);
        }

        public override void pvpReceiveAward(string transId)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpReceiveAward", transId);
        }
        public override void pvpWithDraw(string awardId)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpWithDraw", awardId);
        }
        public override void pvpAdReport(int ecpm)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpAdReport", ecpm);
        }
        /// <summary>
        /// page and offset are passed as ints, in that order.
        /// </summary>
        public override void pvpWithDrawList(int page, int offset)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpWithDrawList", page, offset);
        }
        public override void pvpBindWX(string openid, string nickName, string head)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpBindWX", openid, nickName, head);
        }

        public override void pvpTicketReport(int ticketNum, int type)
        {
            Singleton<AndroidBridge>.Instance.CallFun("pvpTicketReport", ticketNum, type);
        }
    }
}
