using Obdatec.Extend;
using UnityEngine;
using LitJson;
#if UNITY_ANDROID
using UnityEngine.Android;



namespace Obdatec {
    class InviteAndroid : InviteBase {
        public override void init() {

        }
        public override void InviteShare(){
            AndroidBridge.Instance.CallFun("inviteShare");
        }
        public override void InviteVisit(){
            AndroidBridge.Instance.CallFun("inviteVisit");
        }
        public override void InviteLogin() {
            AndroidBridge.Instance.CallFun("inviteLogin");
        }
        public override void GetInviteInfo() {
            AndroidBridge.Instance.CallFun("getInviteInfo");
        }
        public override void GetInviteDevoteList(int page, int offset) {
            AndroidBridge.Instance.CallFun("getInviteDevoteList",page,offset);
        }
        public override void GetInviteDrawList(int page, int offset) {
            AndroidBridge.Instance.CallFun("getInviteDrawList",page,offset);
        }

        public override void InviteADReport(int ecpm){
            AndroidBridge.Instance.CallFun("inviteADReport",ecpm);
        }

        public override void InviteBindWX(string openid, string accessToken, string nickName, string head){
            AndroidBridge.Instance.CallFun("inviteBindWX",openid,accessToken,nickName,head);
        }
        public override void InviteWithDraw(int drawType, float amount){
            AndroidBridge.Instance.CallFun("inviteWithDraw",drawType,amount);
        }

        public override void InviteGetRankInfo(){
            AndroidBridge.Instance.CallFun("inviteGetRankInfo");
        }

        public override void InvitePassReport(int level){
            AndroidBridge.Instance.CallFun("invitePassReport",level);
        }
    }
}
#else
namespace Obdatec {
    class InviteAndroid : InviteBase {
    }
}
#endif
