/*
 * HbGroupManager's backend off Android: each request returns at once and sends no reply, so
 * callbacks queued for it stay waiting.
 */
using UnityEngine;
using Obdatec.Extend;
using LitJson;
namespace Obdatec{
    class HbGroupPc : HbGroupBase{
        public override void init(){

        }
        public override void GetChatList(){
            
        }
        public override void GetWeChatInfo(int numWx){
            
        }
        public override void GetHbGroupMsg(int queueNum,string sessionId){
            
        }

        public override void GetUserSysInfo(string userId) {
            
        }
    }
}
