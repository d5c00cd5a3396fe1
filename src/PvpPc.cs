/*
 * Non-Android match backend with only empty overrides, so no request leaves the process. Callbacks
 * queued by PvpManager wait until a matching reply string reaches GetPvpInfoCallBack.
 */
using UnityEngine;
using Obdatec;
using Obdatec.Extend;
namespace Obdatec
{
    class PvpPc : PvpBase
    {
        public override void init()
        {
        }

        public override void pvpLogin(string openId, string nickName, string head)
        {
        }
        public override void pvpGameStart(string matchId)
        {
        }
        public override void pvpReceiveAward(string transId)
        {
        }
        public override void pvpWithDraw(string awardId)
        {
        }
        public override void pvpAdReport(int ecpm)
        {
        }
        public override void pvpWithDrawList(int page, int offset)
        {
        }
        public override void pvpBindWX(string openid, string nickName, string head)
        {
        }
        public override void pvpTicketReport(int ticketNum, int type)
        {
        }
    }
}
