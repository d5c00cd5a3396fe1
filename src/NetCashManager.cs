/*
 * Front for cash-wallet actions. Each public request method first registers the caller's callback
 * in a FIFO queue keyed by an action string. It then asks the platform backend to start the
 * request: NetCashAndroid on Android, otherwise the do-nothing NetCashPc. Replies arrive as one
 * string in GetNetCashInfoCallBack, which splits out status, action and description and hands them
 * to the oldest waiting callback for that action. Callbacks for one action are therefore answered
 * in request order, and init must run before any request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    public class NetCashManager : MonoSingleton<NetCashManager, NetCashBase>, SingletonInterface<NetCashManager>
    {
        /// <summary>
        /// result is true only when the reply status is exactly "0"; action echoes the queue key,
        /// and desc is everything after the second '#'.
        /// </summary>
        public delegate void NetCashInfoCallback(bool result, string action, string desc);

        /// <summary>
        /// Pending callbacks per action string; a queue is created on first use and kept
        /// afterwards, even when it is empty.
        /// </summary>
        Dictionary<string, Queue<NetCashInfoCallback>> dicFunc = new Dictionary<string, Queue<NetCashInfoCallback>>();

        /// <summary>
        /// Creates the platform's backend only once, and every call below depends on it. Calling these
        /// methods before init leaves mInterface null.
        /// </summary>
        public void init()
        {
            if (mInterface == null)
            {
                mInterface = Application.platform == RuntimePlatform.Android ? new NetCashAndroid() : new NetCashPc();
                mInterface.init();
            }
        }

        public void NetCashLogin(NetCashInfoCallback callFun)
        {
            // The callback is queued before the backend call so that a reply delivered during that
            // call still finds it.
            GetNetCashInfo("guest_login", callFun);
            mInterface.NetCashLogin();
        }

        public void NetCashGetUserInfo(string userId, string apiToken, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("get_user", callFun);
            mInterface.NetCashGetUserInfo(userId, apiToken);
        }

        public void NetCashEnterWallet(NetCashInfoCallback callFun)
        {
            GetNetCashInfo("wallet", callFun);
            mInterface.NetCashEnterWallet();
        }

        public void NetCashBindWX(string openId, string accessToken, string nickName, string head, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("bind_wx", callFun);
            mInterface.NetCashBindWX(openId, accessToken, nickName, head);
        }

        /// <summary>
        /// A non-error obsolete overload that forwards with isVideo fixed to 1.
        /// </summary>
        [System.ObsoleteAttribute("此方法已过时，请使用NetCashQuickAward(int ecpm, string scene, int isVideo, NetCashInfoCallback callFun)", false)]
        public void NetCashQuickAward(int ecpm, string scene, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("quick_award_common", callFun);
            mInterface.NetCashQuickAward(ecpm, scene, 1);
        }

        public void NetCashQuickAward(int ecpm, string scene, int isVideo, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("quick_award_common", callFun);
            mInterface.NetCashQuickAward(ecpm, scene, isVideo);
        }

        public void NetCashWithdraw(int drawType, float amount, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("withdraw", callFun);
            mInterface.NetCashWithdraw(drawType, amount);
        }

        public void NetCashLimitWithdraw(int drawType, float amount, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("limit_withdraw", callFun);
            mInterface.NetCashLimitWithdraw(drawType, amount);
        }

        public void NetCashWXLogin(string openid, string accessToken, string nickName, string head, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("wx_login", callFun);
            mInterface.NetCashWXLogin(openid, accessToken, nickName, head);
        }

        public void NetCashGetPigglyInfo(NetCashInfoCallback callFun)
        {
            GetNetCashInfo("piggly", callFun);
            mInterface.NetCashGetPigglyInfo();
        }

        public void NetCashGetPiggly(NetCashInfoCallback callFun)
        {
            GetNetCashInfo("get_piggly", callFun);
            mInterface.NetCashGetPiggly();
        }

        public void NetCashRecordRequire(string requireType, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("record_require", callFun);
            mInterface.NetCashRecordRequire(requireType);
        }

        public void NetCashWithDrawConfig(NetCashInfoCallback callFun)
        {
            GetNetCashInfo("get_withdraw_config", callFun);
            mInterface.NetCashWithDrawConfig();
        }

        public void NetCashRequireWithDraw(string drawId, string userType, float amount, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("require_withdraw", callFun);
            mInterface.NetCashRequireWithDraw(drawId, userType, amount);
        }

        public void NetCashNewWithDraw(string drawId, string userType, float amount, NetCashInfoCallback callFun)
        {
            // Shares the "require_withdraw" queue.
            GetNetCashInfo("require_withdraw", callFun);
            mInterface.NetCashNewWithDraw(drawId, userType, amount);
        }

        public void NetCashGetCoins(NetCashInfoCallback callFun)
        {
            GetNetCashInfo("get_coins", callFun);
            mInterface.NetCashGetCoins();
        }

        public void NetCashAwardCoins(int ecpm, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("award_coins", callFun);
            mInterface.NetCashAwardCoins(ecpm);
        }

        public void NetCashWithDrawCoins(string userType, int drawType, float amount, NetCashInfoCallback callFun)
        {
            GetNetCashInfo("coins_withdraw", callFun);
            mInterface.NetCashWithDrawCoins(userType, drawType, amount);
        }

        /// <summary>
        /// Adds callFun to the tail of the queue for action, creating the queue on first use. A
        /// null callFun is accepted and is later consumed silently, which keeps the queue aligned
        /// with the replies.
        /// </summary>
        public void GetNetCashInfo(string action, NetCashInfoCallback callFun)
        {
            if (!dicFunc.ContainsKey(action))
            {
                dicFunc[action] = new Queue<NetCashInfoCallback>();
            }
            dicFunc[action].Enqueue(callFun);
        }

        /// <summary>
        /// Expects "status#action#desc". Example "0#withdraw#ok": index1 = 1 and index2 = 10, so
        /// status is "0", action is "withdraw" (8 characters) and desc is "ok". The oldest
        /// "withdraw" callback then gets (true, "withdraw", "ok"). desc may itself contain '#',
        /// since only the first two are split on.
        /// </summary>
        public void GetNetCashInfoCallBack(string result)
        {
            Debug.Log("NetCash result = " + result);
            // Before any request has been made no queue exists, so a reply is only logged.
            if (dicFunc.Count == 0)
                return;
            // The reply must contain at least two '#'; with fewer, IndexOf yields -1 and Substring
            // throws.
            int index1 = result.IndexOf('#');
            int index2 = result.IndexOf('#', index1 + 1);
            string status = result.Substring(0, index1);
            string action = result.Substring(index1 + 1, index2 - index1 - 1);
            string desc = result.Substring(index2 + 1);
            bool isSuccess = false;
            if (status.Equals("0"))
                isSuccess = true;
            // Replies for an action that was never requested are dropped. Once the queue exists, a
            // reply with no waiting callback makes Dequeue throw InvalidOperationException, so
            // replies must not outnumber requests for any action.
            if (dicFunc.ContainsKey(action))
            {
                var funcObj = dicFunc[action].Dequeue();
                if (funcObj != null)
                {
                    funcObj(isSuccess, action, desc);
                }
            }
        }
    }
}
