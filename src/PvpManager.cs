/*
 * Front for match and reward actions, built the same way as NetCashManager. Each request queues
 * its callback under an action key, then calls PvpAndroid on Android or the empty PvpPc elsewhere.
 * GetPvpInfoCallBack parses "status#action#desc" replies and answers the oldest callback queued
 * under that action. init must run before any request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    public class PvpManager : MonoSingleton<PvpManager, PvpBase>, SingletonInterface<PvpManager>
    {
        public delegate void PvpInfoCallback(bool result, string action, string desc);

        Dictionary<string, Queue<PvpInfoCallback>> dicFunc = new Dictionary<string, Queue<PvpInfoCallback>>();

        public void init()
        {
            if (mInterface == null)
            {
                mInterface = Application.platform == RuntimePlatform.Android ? new PvpAndroid() : new PvpPc();
                mInterface.init();
            }
        }

        public void PvpLogin(PvpInfoCallback callFun)
        {
            // Guest and bound login share the "login" queue, so their replies are answered in
            // request order, whichever method made each request.
            GetPvpInfo("login", callFun);
            mInterface.pvpLogin("", "", "");
        }

        public void PvpWXLogin(string openId, string nickName, string head, PvpInfoCallback callFun)
        {
            GetPvpInfo("login", callFun);
            mInterface.pvpLogin(openId, nickName, head);
        }

        public void PvpGameStart(string matchId, PvpInfoCallback callFun)
        {
            GetPvpInfo("start", callFun);
            mInterface.pvpGameStart(matchId);
        }

        public void PvpReceiveAward(string transId, PvpInfoCallback callFun)
        {
            GetPvpInfo("receiveAward", callFun);
            mInterface.pvpReceiveAward(transId);
        }

        public void PvpWithDraw(string awardId, PvpInfoCallback callFun)
        {
            GetPvpInfo("withdraw", callFun);
            mInterface.pvpWithDraw(awardId);
        }

        public void PvpAdReport(int ecpm, PvpInfoCallback callFun)
        {
            GetPvpInfo("adReport", callFun);
            mInterface.pvpAdReport(ecpm);
        }

        public void PvpWithDrawList(int page, int offset, PvpInfoCallback callFun)
        {
            GetPvpInfo("withdrawList", callFun);
            mInterface.pvpWithDrawList(page, offset);
        }

        public void PvpBindWX(string openid, string nickName, string head, PvpInfoCallback callFun)
        {
            GetPvpInfo("bindwx", callFun);
            mInterface.pvpBindWX(openid, nickName, head);
        }

        public void PvpTicketReport(int ticketNum, int type, PvpInfoCallback callFun)
        {
            GetPvpInfo("ticketReport", callFun);
            mInterface.pvpTicketReport(ticketNum, type);
        }

        /// <summary>
        /// A null callFun is queued too, so it still consumes one reply.
        /// </summary>
        public void GetPvpInfo(string action, PvpInfoCallback callFun)
        {
            if (!dicFunc.ContainsKey(action))
            {
                dicFunc[action] = new Queue<PvpInfoCallback>();
            }
            dicFunc[action].Enqueue(callFun);

        }

        /// <summary>
        /// Example "1#start#full": index1 = 1 and index2 = 7, so action is "start" and desc is
        /// "full". Status "1" is not "0", so the oldest "start" callback gets (false, "start",
        /// "full"). The string needs at least two '#', and a reply for an action whose queue exists
        /// but is empty makes Dequeue throw.
        /// </summary>
        public void GetPvpInfoCallBack(string result)
        {
            Debug.Log("Pvp result = " + result);
            // Until some request has created a queue, replies are only logged.
            if (dicFunc.Count == 0)
                return;
            int index1 = result.IndexOf('#');
            int index2 = result.IndexOf('#', index1 + 1);
            string status = result.Substring(0, index1);
            string action = result.Substring(index1 + 1, index2 - index1 - 1);
            string desc = result.Substring(index2 + 1);
            bool isSuccess = false;
            if (status.Equals("0"))
                isSuccess = true;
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
