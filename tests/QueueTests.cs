/*
 * Tests the four managers that queue callbacks by action and answer them from "status#action#desc"
 * replies. QueueRules runs the same reply rules against each manager through its register method,
 * building callbacks of that manager's own delegate type. The per-manager tests use
 * EachCallReachesNativeAndItsReply to check that every API method makes its native call and that a
 * reply with its action reaches the callback. The rules are checked without the Android platform,
 * and the native calls with it.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Obdatec.Tests
{
    /// <summary>
    /// NetCash, PVP, invite and red-packet group: each call queues its callback under an action and
    /// the reply "status#action#desc" answers the oldest one.
    /// </summary>
    public class QueueTests : HostTest
    {
        /// <summary>
        /// One shape for every request, so a table can hold methods whose callback types differ.
        /// Passing cb.Invoke converts the callback to the manager's own delegate.
        /// </summary>
        delegate void Request(Action<bool, string, string> callback);

        /// <summary>
        /// Makes each request, checks its native call, then answers it and checks its callback.
        /// </summary>
        static void EachCallReachesNativeAndItsReply(string manager, string replyMethod, (Request request, string action, string native)[] calls)
        {
            foreach (var (request, action, native) in calls)
            {
                string got = null;
                // Registering and answering one request at a time keeps the queue for that action
                // empty between entries.
                request((ok, act, desc) => got = ok + " " + act + " " + desc);
                // Each request must just have made its native call, with its arguments formatted
                // as shown in the table.
                Assert.Equal(native, Calls[Calls.Count - 1]);
                // Status "0" is expected to reach the callback as true, with the action and desc
                // passed through.
                Reply(manager, replyMethod, "0#" + action + "#d");
                Assert.Equal("True " + action + " d", got);
            }
            // There is one native call per request, and replies add none.
            Assert.Equal(calls.Length, Calls.Count);
        }

        /// <summary>
        /// First in, first out per action, '#' kept in desc, unknown actions ignored, a null
        /// callback consuming its reply, and replies before any request dropped.
        /// </summary>
        static void QueueRules<T>(string manager, string replyMethod, Action<string, T> register) where T : Delegate
        {
            var got = new List<string>();
            // T is known only as a Delegate, so the Action is bound to a T through its Invoke
            // method.
            T Callback(string name) => (T)Delegate.CreateDelegate(typeof(T), (Action<bool, string, string>)((ok, act, desc) => got.Add(name + " " + ok + " " + desc)), "Invoke");
            // Sent before any request, this reply finds an empty queue and is dropped.
            Reply(manager, replyMethod, "0#a#before any request");
            // A null callback still takes the first place in the queue under "a".
            register("a", null);
            register("a", Callback("first"));
            register("a", Callback("second"));
            register("b", Callback("b"));
            // This reply is used up by the null callback, so "first" is not called.
            Reply(manager, replyMethod, "0#a#to the null callback");
            // An action with no queue is ignored.
            Reply(manager, replyMethod, "0#unknown#x");
            // desc keeps everything after the second '#', which here is "x#y".
            Reply(manager, replyMethod, "0#b#x#y");
            // A non-zero status reports false to the oldest callback, "first", and "q" then goes
            // to "second".
            Reply(manager, replyMethod, "1#a#p");
            Reply(manager, replyMethod, "0#a#q");
            Assert.Equal(new[] { "b True x#y", "first False p", "second True q" }, got);
        }

        [Fact]
        public void QueueRulesOfEachManager()
        {
            // Invite registers through SetInviteInfoCallBack, while the other three register
            // through their info getter.
            QueueRules<NetCashManager.NetCashInfoCallback>("NetCashManager", "GetNetCashInfoCallBack", NetCashManager.Instance.GetNetCashInfo);
            QueueRules<PvpManager.PvpInfoCallback>("PvpManager", "GetPvpInfoCallBack", PvpManager.Instance.GetPvpInfo);
            QueueRules<InviteManager.InviteInfoCallback>("InviteManager", "GetInviteInfoCallBack", InviteManager.Instance.SetInviteInfoCallBack);
            QueueRules<HbGroupManager.HbGroupInfoCallback>("HbGroupManager", "GetHbGroupInfoCallBack", HbGroupManager.Instance.GetHbGroupInfo);
        }

        [Fact]
        public void NetCashCalls()
        {
            Android();
            NetCashManager m = NetCashManager.Instance;
            m.init();
            // Without the extra argument, NetCashQuickAward sends 1 as the last native argument.
            // Some native names differ from the method, such as netCashGetRecordRequire for
            // NetCashRecordRequire. RequireWithDraw and NewWithDraw share the action
            // require_withdraw.
            EachCallReachesNativeAndItsReply("NetCashManager", "GetNetCashInfoCallBack", new (Request, string, string)[]
            {
                (cb => m.NetCashLogin(cb.Invoke), "guest_login", "netCashLogin()"),
                (cb => m.NetCashGetUserInfo("u", "k", cb.Invoke), "get_user", "netCashGetUserInfo(u, k)"),
                (cb => m.NetCashEnterWallet(cb.Invoke), "wallet", "netCashEnterWallet()"),
                (cb => m.NetCashBindWX("o", "t", "n", "h", cb.Invoke), "bind_wx", "netCashBindWX(o, t, n, h)"),
                (cb => m.NetCashQuickAward(30, "s", cb.Invoke), "quick_award_common", "netCashQuickAward(30, s, 1)"),
                (cb => m.NetCashQuickAward(30, "s", 0, cb.Invoke), "quick_award_common", "netCashQuickAward(30, s, 0)"),
                (cb => m.NetCashWithdraw(1, 0.3f, cb.Invoke), "withdraw", "netCashWithdraw(1, 0.3)"),
                (cb => m.NetCashLimitWithdraw(1, 0.3f, cb.Invoke), "limit_withdraw", "netCashLimitWithdraw(1, 0.3)"),
                (cb => m.NetCashWXLogin("o", "t", "n", "h", cb.Invoke), "wx_login", "netCashWXLogin(o, t, n, h)"),
                (cb => m.NetCashGetPigglyInfo(cb.Invoke), "piggly", "netCashGetPigglyInfo()"),
                (cb => m.NetCashGetPiggly(cb.Invoke), "get_piggly", "netCashGetPiggly()"),
                (cb => m.NetCashRecordRequire("r", cb.Invoke), "record_require", "netCashGetRecordRequire(r)"),
                (cb => m.NetCashWithDrawConfig(cb.Invoke), "get_withdraw_config", "netCashGetWithDrawConfig()"),
                (cb => m.NetCashRequireWithDraw("d", "u", 2f, cb.Invoke), "require_withdraw", "netCashGetRequireWithDraw(d, u, 2)"),
                (cb => m.NetCashNewWithDraw("d", "u", 2f, cb.Invoke), "require_withdraw", "netCashGetNewWithDraw(d, u, 2)"),
                (cb => m.NetCashGetCoins(cb.Invoke), "get_coins", "netCashGetCoins()"),
                (cb => m.NetCashAwardCoins(30, cb.Invoke), "award_coins", "netCashAwardCoins(30)"),
                (cb => m.NetCashWithDrawCoins("u", 1, 2f, cb.Invoke), "coins_withdraw", "netCashWithDrawCoins(u, 1, 2)")
            });
        }

        [Fact]
        public void PvpCalls()
        {
            Android();
            PvpManager m = PvpManager.Instance;
            m.init();
            // PvpLogin with no details calls pvpLogin with three empty strings, using the same
            // native method and action as PvpWXLogin.
            EachCallReachesNativeAndItsReply("PvpManager", "GetPvpInfoCallBack", new (Request, string, string)[]
            {
                (cb => m.PvpLogin(cb.Invoke), "login", "pvpLogin(, , )"),
                (cb => m.PvpWXLogin("o", "n", "h", cb.Invoke), "login", "pvpLogin(o, n, h)"),
                (cb => m.PvpGameStart("m1", cb.Invoke), "start", "pvpGameStart(m1)"),
                (cb => m.PvpReceiveAward("t1", cb.Invoke), "receiveAward", "pvpReceiveAward(t1)"),
                (cb => m.PvpWithDraw("a1", cb.Invoke), "withdraw", "pvpWithDraw(a1)"),
                (cb => m.PvpAdReport(30, cb.Invoke), "adReport", "pvpAdReport(30)"),
                (cb => m.PvpWithDrawList(1, 20, cb.Invoke), "withdrawList", "pvpWithDrawList(1, 20)"),
                (cb => m.PvpBindWX("o", "n", "h", cb.Invoke), "bindwx", "pvpBindWX(o, n, h)"),
                (cb => m.PvpTicketReport(3, 1, cb.Invoke), "ticketReport", "pvpTicketReport(3, 1)")
            });
        }

        [Fact]
        public void InviteCalls()
        {
            Android();
            InviteManager m = InviteManager.Instance;
            m.init();
            // Each invite method has its own action and native method, and numbers pass through
            // unchanged, with 0.5 written as 0.5.
            EachCallReachesNativeAndItsReply("InviteManager", "GetInviteInfoCallBack", new (Request, string, string)[]
            {
                (cb => m.InviteShare(cb.Invoke), "share", "inviteShare()"),
                (cb => m.InviteVisit(cb.Invoke), "visit", "inviteVisit()"),
                (cb => m.InviteLogin(cb.Invoke), "login", "inviteLogin()"),
                (cb => m.GetInviteInfo(cb.Invoke), "info", "getInviteInfo()"),
                (cb => m.GetInviteDevoteList(1, 20, cb.Invoke), "devoteList", "getInviteDevoteList(1, 20)"),
                (cb => m.GetInviteDrawList(1, 20, cb.Invoke), "withdrawList", "getInviteDrawList(1, 20)"),
                (cb => m.InviteADReport(30, cb.Invoke), "adReport", "inviteADReport(30)"),
                (cb => m.InviteBindWX("o", "t", "n", "h", cb.Invoke), "bindwx", "inviteBindWX(o, t, n, h)"),
                (cb => m.InviteWithDraw(1, 0.5f, cb.Invoke), "withdraw", "inviteWithDraw(1, 0.5)"),
                (cb => m.InviteGetRankInfo(cb.Invoke), "rank", "inviteGetRankInfo()"),
                (cb => m.InvitePassReport(12, cb.Invoke), "passReport", "invitePassReport(12)")
            });
        }

        [Fact]
        public void RedPacketGroupCalls()
        {
            Android();
            HbGroupManager m = HbGroupManager.Instance;
            m.init();
            // getWeChatInfo and getHbGroupMsg forward their numbers and ids in the order given,
            // each under its own action.
            EachCallReachesNativeAndItsReply("HbGroupManager", "GetHbGroupInfoCallBack", new (Request, string, string)[]
            {
                (cb => m.getChatList(cb.Invoke), "get_session", "getChatList()"),
                (cb => m.getWeChatInfo(2, cb.Invoke), "get_wx", "getWeChatInfo(2)"),
                (cb => m.getHbGroupMsg(5, "s1", cb.Invoke), "send_msg", "getHbGroupMsg(5, s1)"),
                (cb => m.getUserSysInfo("u1", cb.Invoke), "sys_message", "getUserSysInfo(u1)")
            });
        }
    }
}
