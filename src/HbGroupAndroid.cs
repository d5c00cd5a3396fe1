using Obdatec.Extend;
using UnityEngine;
using LitJson;
#if UNITY_ANDROID
using UnityEngine.Android;
#endif



namespace Obdatec
{
    public abstract class HbGroupBase{
        public virtual void init(){
        }
        public virtual void GetChatList(){

        }
        public virtual void GetWeChatInfo(int numWX){

        }
        public virtual void GetHbGroupMsg(int queueNum,string sessionId){

        }
        public virtual void GetUserSysInfo(string userId){
            
        }
    }

#if UNITY_ANDROID
    class HbGroupAndroid :HbGroupBase{
        public override void init(){

        }
        public override void GetChatList(){
            AndroidBridge.Instance.CallFun("getChatList");
        }
        public override void GetWeChatInfo(int numWx){
            AndroidBridge.Instance.CallFun("getWeChatInfo",numWx);
        }
        public override void GetHbGroupMsg(int queueNum,string sessionId){
            AndroidBridge.Instance.CallFun("getHbGroupMsg",queueNum,sessionId);
        }

        public override void GetUserSysInfo(string userId){
            AndroidBridge.Instance.CallFun("getUserSysInfo",userId);
        }
    }
#else
    class HbGroupAndroid :HbGroupBase{
    }
#endif
}
