/*
 * Routes invite and reward requests to a platform backend and delivers each reply to the callback
 * registered for it. Each public request queues its callback under a fixed action key, such as
 * "share" or "withdrawList", then calls the backend. Replies arrive as strings through
 * GetInviteInfoCallBack, which matches them by action and runs callbacks oldest first. init has to
 * run before any request, because the requests call the backend it creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec{
    public class InviteManager : MonoSingleton<InviteManager,InviteBase>,SingletonInterface<InviteManager>  {
        /// <summary>
        /// Holds a queue per action of callbacks still waiting for a reply. A queue is created the
        /// first time its action is requested and is never removed here.
        /// </summary>
        Dictionary<string, Queue<InviteInfoCallback>> dicFunc = new Dictionary<string, Queue<InviteInfoCallback>>();
        public void init() {
            //整个App只有一个实例 单例
            if (mInterface == null) {
                // Android gets InviteAndroid; every other platform gets InvitePc.
                mInterface = Application.platform == RuntimePlatform.Android ? new InviteAndroid() : new InvitePc();
            }
        }
        /// <summary>
        /// 邀请上报
        /// </summary>
        /// <param name="callFun"></param>
        public void InviteShare(InviteInfoCallback callFun) {
            // The action key must equal the one the backend puts in its reply, or this callback is
            // never dequeued.
            SetInviteInfoCallBack("share", callFun);
            mInterface.InviteShare();
        }
        /// <summary>
        /// 被邀请上报
        /// </summary>
        /// <param name="callFun"></param>
        public void InviteVisit(InviteInfoCallback callFun) {
            SetInviteInfoCallBack("visit", callFun);
            mInterface.InviteVisit();
        }
        /// <summary>
        /// 登陆上报
        /// </summary>
        /// <param name="callFun"></param>
        public void InviteLogin(InviteInfoCallback callFun) {
            SetInviteInfoCallBack("login", callFun);
            mInterface.InviteLogin();
        }
        /// <summary>
        /// 获取邀请列表
        /// </summary>
        /// <param name="callFun"></param>
        public void GetInviteInfo(InviteInfoCallback callFun) {
            SetInviteInfoCallBack("info", callFun);
            mInterface.GetInviteInfo();
        }
        /// <summary>
        /// 获取贡献列表
        /// </summary>
        /// <param name="callFun"></param>
        public void GetInviteDevoteList(int page, int offset, InviteInfoCallback callFun) {
            SetInviteInfoCallBack("devoteList", callFun);
            mInterface.GetInviteDevoteList(page, offset);
        }
        /// <summary>
        /// 获取提现列表
        /// </summary>
        /// <param name="callFun"></param>
        public void GetInviteDrawList(int page, int offset, InviteInfoCallback callFun) {
            SetInviteInfoCallBack("withdrawList", callFun);
            // The key is "withdrawList", distinct from "withdraw" used by InviteWithDraw, so list
            // and withdrawal replies keep separate queues.
            mInterface.GetInviteDrawList(page, offset);
        }
        /// <summary>
        ///广告冲抵
        /// </summary>
        public void InviteADReport(int ecpm, InviteInfoCallback callFun) {
            SetInviteInfoCallBack("adReport", callFun);
            mInterface.InviteADReport(ecpm);
        }
        /// <summary>
        /// 绑定微信
        /// </summary>
        /// <param name="openId"></param>
        /// <param name="accessToken"></param>
        /// <param name="nickName"></param>
        /// <param name="head"></param>
        public void InviteBindWX(string openId, string accessToken, string nickName, string head, InviteInfoCallback callFun) {
            SetInviteInfoCallBack("bindwx", callFun);
            mInterface.InviteBindWX(openId,accessToken,nickName,head);
        }
        /// <summary>
        /// 兑换
        /// </summary>
        /// <param name="drawType"></param>
        /// <param name="amount"></param>
        public void InviteWithDraw(int drawType, float amount, InviteInfoCallback callFun) {
            SetInviteInfoCallBack("withdraw", callFun);
            mInterface.InviteWithDraw(drawType,amount);
        }

        /// <summary>
        /// 获取排名
        /// </summary>
        public void InviteGetRankInfo(InviteInfoCallback callFun) {
            SetInviteInfoCallBack("rank", callFun);
            mInterface.InviteGetRankInfo();
        }

        /// <summary>
        /// 过关上报
        /// </summary>
        /// <param name="level"></param>
        public void InvitePassReport(int level, InviteInfoCallback callFun) {
            SetInviteInfoCallBack("passReport", callFun);
            mInterface.InvitePassReport(level);
        }

        /// <summary>
        /// Null callbacks and duplicates are accepted, and each entry waits for one reply. For
        /// example, three InviteShare calls need three "share" replies to drain.
        /// </summary>
        public void SetInviteInfoCallBack(string action, InviteInfoCallback callFun) {
            if (!dicFunc.ContainsKey(action)) {
                dicFunc[action] = new Queue<InviteInfoCallback>();
            }
            dicFunc[action].Enqueue(callFun);
        }
        /// <summary>
        /// 回调队列
        /// </summary>
        /// <returns></returns>
        public void GetInviteInfoCallBack(string result) {
            // If no action has ever been registered, the reply is dropped without being parsed.
            if (dicFunc.Count == 0) {
                return;
            }
            // Expects 'tag#action#desc' with at least two '#'. Splitting into at most 3 parts
            // leaves any later '#' in desc, so "1#rank#x#y" gives tag "1", action "rank" and desc
            // "x#y".
            var infoStr = result.Split(new char[]{'#'}, 3);
            var tag = infoStr[0];
            var action = infoStr[1];
            var desc = infoStr[2];
            bool isSuccess = false;
            // Success means the tag is exactly "0"; the "1" in the example above reaches the
            // callback as false.
            if (tag.Equals("0")) {
                isSuccess = true;
            }
            // A reply whose action has no queue, such as an unknown key, is ignored.
            if (dicFunc.ContainsKey(action)) {
                var funcObj = dicFunc[action].Dequeue();
                // A null entry is still dequeued, so it absorbs one reply for its action.
                if (funcObj != null) {
                    funcObj(isSuccess, action, desc);
                }
            }

        }
        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="result"></param>
        /// <param name="action"></param>
        /// <param name="desc"></param>
        public delegate void InviteInfoCallback(bool result, string action, string desc);

    }
}
