/*
 * Routes group-chat requests to a platform backend and hands each reply to the callback that asked
 * for it. Each request first queues its callback under a fixed action key, then calls the backend.
 * Replies come back as strings through GetHbGroupInfoCallBack, which takes the oldest callback for
 * that action. init must run before any request, because requests use the backend it creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec{
    
    public class HbGroupManager : MonoSingleton<HbGroupManager,HbGroupBase> ,SingletonInterface<HbGroupManager>  {
        Dictionary<string,Queue<HbGroupInfoCallback>> dicFunc = new Dictionary<string, Queue<HbGroupInfoCallback>>();
        /// <summary>
        /// The platform's backend is created on the first call only; later calls keep it.
        /// </summary>
        public void init(){
            //整个App只有一个实例 单例
            if(mInterface == null){
                // Android gets the Java-backed implementation; every other platform gets
                // HbGroupPc.
                mInterface = Application.platform == RuntimePlatform.Android ? new HbGroupAndroid() : new HbGroupPc();
                mInterface.init();
            }
        }
        /// <summary>
        /// 获取会话列表
        /// </summary>
        public void getChatList(HbGroupInfoCallback callFun){
            // The callback is queued before the backend call, so it is already waiting even if the
            // reply arrives during that call.
            GetHbGroupInfo("get_session",callFun);
            mInterface.GetChatList();
        }
        /// <summary>
        /// 获取微信数据
        /// </summary>
        /// <param name="numWx"></param>
        /// <param name="callFun"></param>
        public void getWeChatInfo(int numWx,HbGroupInfoCallback callFun){
            GetHbGroupInfo("get_wx",callFun);
            mInterface.GetWeChatInfo(numWx);
        }
        /// <summary>
        /// 获取红包群信息
        /// </summary>
        public void getHbGroupMsg(int queueNum,string sessionId,HbGroupInfoCallback callFun) {
            GetHbGroupInfo("send_msg",callFun);
            mInterface.GetHbGroupMsg(queueNum,sessionId);
        }
        /// <summary>
        /// 获取系統消息
        /// </summary>
        /// <param name="userId"></param>
        public void getUserSysInfo(string userId,HbGroupInfoCallback callFun) {
            GetHbGroupInfo("sys_message",callFun);
            mInterface.GetUserSysInfo(userId);
        }
        /// <summary>
        /// 回调添加队列
        /// </summary>
        /// <returns></returns>
        public void GetHbGroupInfo(string action,HbGroupInfoCallback callFun){
            // Callbacks for the same action are answered in order: two get_wx requests take the
            // first and second get_wx replies.
            if(!dicFunc.ContainsKey(action)){
                dicFunc[action] = new Queue<HbGroupInfoCallback>();
            }
            dicFunc[action].Enqueue(callFun);
        }
        /// <summary>
        /// 回调队列
        /// </summary>
        /// <returns></returns>
        public void GetHbGroupInfoCallBack(string result){
            Debug.Log("HbGroup result = "+result);
            if(dicFunc.Count == 0){
                return;
            }
            // The reply must have the form 'tag#action#desc'. The limit of 3 keeps any further '#'
            // inside desc, so "0#get_wx#a#b" gives tag "0", action "get_wx" and desc "a#b".
            var infoStr = result.Split(new char[]{'#'},3);
            var tag = infoStr[0];
            var action = infoStr[1];
            var desc = infoStr[2];
            bool isSuccess = false;
            // Only a tag of exactly "0" counts as success; any other tag passes false.
            if(tag.Equals("0")){
                isSuccess = true;
            }
            if(dicFunc.ContainsKey(action)){
                var funcObj = dicFunc[action].Dequeue();
                // A null callback still uses up its queue slot, so the reply is consumed without
                // being delivered.
                if(funcObj != null){
                    funcObj(isSuccess,action,desc);
                }
            }

        }
        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="result"></param>
        /// <param name="action"></param>
        /// <param name="desc"></param>
        public delegate void HbGroupInfoCallback(bool result, string action, string desc);

    }
}
