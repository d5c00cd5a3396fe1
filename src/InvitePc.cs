/*
 * Implements InviteBase for every platform other than Android, as chosen by InviteManager.init.
 * Each request returns at once without sending anything or replying. Callbacks that InviteManager
 * queued for these requests are therefore not run from here and stay in their queues.
 */
using UnityEngine;
using Obdatec.Extend;
using LitJson;
namespace Obdatec {
    class InvitePc : InviteBase {
        public override void init() {

        }
        public override void InviteShare() {
        }
        public override void InviteVisit() {

        }

        public override void InviteLogin() {

        }

        public override void GetInviteInfo() {

        }

        public override void GetInviteDevoteList(int page, int offset) {

        }

        public override void GetInviteDrawList(int page, int offset) {

        }

        public override void InviteADReport(int ecpm) {

        }

        public override void InviteBindWX(string openid, string accessToken, string nickName, string head) {

        }

        public override void InviteWithDraw(int drawType, float amount) {

        }

        public override void InviteGetRankInfo() {

        }

        public override void InvitePassReport(int level) {

        }
    }
}
