/*
 * Drives SocialManager and CashManager on the Android path by answering each request through Reply
 * with the string the native side would send. Each test checks the callback results and the
 * outgoing calls recorded in Calls. Replies that arrive with no pending request are expected to do
 * nothing. A request made inside a callback must still get the next reply.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Obdatec.Tests
{
    public class SocialCashTests : HostTest
    {
        /// <summary>
        /// Setting the host to Android before init makes the manager build its Android backend,
        /// whose calls are recorded in Calls.
        /// </summary>
        static SocialManager AndroidSocial()
        {
            Android();
            SocialManager.Instance.init();
            return SocialManager.Instance;
        }

        [Fact]
        public void LoginSucceedsOnlyOnTrue()
        {
            SocialManager social = AndroidSocial();
            var results = new List<bool>();
            social.Login(1, results.Add);
            Reply("SocialManager", "LoginCallBack", "true");
            social.Login(2, results.Add);
            // Only the exact lowercase "true" succeeds, so "True" yields false. The next "true"
            // has no pending login and adds nothing.
            Reply("SocialManager", "LoginCallBack", "True");
            Reply("SocialManager", "LoginCallBack", "true");
            // A retry from inside the callback keeps its own callback.
            social.Login(1, ok => social.Login(1, results.Add));
            // "no" fires the outer callback, which starts a second login; the following "true"
            // answers that one, giving the third result.
            Reply("SocialManager", "LoginCallBack", "no");
            Reply("SocialManager", "LoginCallBack", "true");
            Assert.Equal(new[] { true, false, true }, results);
            Assert.Equal(new[] { "login(1)", "login(2)", "login(1)", "login(1)" }, Calls);
        }

        [Fact]
        public void UserInfoFromNativeAndFromTheEditor()
        {
            SocialManager social = AndroidSocial();
            var results = new List<string>();
            social.GetUserInfo(1, (ok, user) => results.Add(ok + " " + user.GetOpenId() + " " + user.GetNickName() + " " + user.GetAccessToken() + " " + user.GetHeadImgUrl()));
            // The payload is the user JSON, then '#', then the success flag.
            Reply("SocialManager", "GetUserInfoCallBack", "{\"openid\":\"o1\",\"nickname\":\"Ann\",\"accesstoken\":\"t\",\"headimgUrl\":\"h\"}#true");
            social.GetUserInfo(1, (ok, user) => results.Add(ok + " [" + user.GetOpenId() + "]"));
            // With the flag false, the test expects an empty open id even though the JSON carries
            // one.
            Reply("SocialManager", "GetUserInfoCallBack", "{\"openid\":\"o1\"}#false");
            social.GetUserInfo(1, (ok, user) => social.GetUserInfo(1, (ok2, user2) => results.Add(ok2 + " " + user2.GetOpenId())));
            Reply("SocialManager", "GetUserInfoCallBack", "#false");
            Reply("SocialManager", "GetUserInfoCallBack", "{\"openid\":\"o2\"}#true");
            Assert.Equal(new[] { "True o1 Ann t h", "False []", "True o2" }, results);
            Assert.Equal(new[] { "getUserInfo(1)", "getUserInfo(1)", "getUserInfo(1)", "getUserInfo(1)" }, Calls);

            // After the reset the host is no longer Android, so GetUserInfo answers at once with
            // canned data and needs no Reply; this becomes results[3].
            Engine.Reset();
            SocialManager.Instance.init();
            SocialManager.Instance.GetUserInfo(1, (ok, user) => results.Add(ok + " " + user.GetOpenId()));
            Assert.Equal("True test_openid", results[3]);
        }

        [Fact]
        public void ShareSendsAHashMap()
        {
            // The dictionary is expected to arrive as a single argument in braces-and-equals map
            // form.
            AndroidSocial().Share(new Dictionary<string, string> { { "title", "Play" }, { "url", "http://g" } });
            Assert.Equal(new[] { "share({title=Play, url=http://g})" }, Calls);
        }

        [Fact]
        public void CashRequestsSucceedOnlyOnCodeZero()
        {
            Android();
            CashManager cash = CashManager.Instance;
            cash.init();
            var results = new List<string>();
            void Answer(bool ok, string info) => results.Add(ok + " " + info);
            cash.setDomainType((DomainType)2);
            cash.getCashConfig(Answer);
            // Cash replies are info#token#code, and only code 0 succeeds; the second reply has no
            // pending request and is dropped.
            Reply("CashManager", "GetCashInfoCallBack", "config#t1#0");
            Reply("CashManager", "GetCashInfoCallBack", "again#t1#0");
            cash.reportBalance(100, 3, Answer);
            Reply("CashManager", "GetCashInfoCallBack", "balance#t2#2");
            cash.cashMoney(1, "o1", "tok", 1.5f, 2, Answer);
            // Code 0 followed by an extra fourth field is still expected to fail.
            Reply("CashManager", "GetCashInfoCallBack", "money#t3#0#x");
            // Requests without a callback are still forwarded, and 1.5f is printed as 1.5.
            cash.getCashConfig();
            cash.reportBalance(100, 3);
            cash.cashMoney(1, "o1", "tok", 1.5f, 2);
            Assert.Equal(new[] { "True config", "False balance", "False money" }, results);
            Assert.Equal(new[]
            {
                "setDomainType(2)", "getCashConfig()", "reportBalance(100, 3)", "cashMoney(1, o1, tok, 1.5, 2)",
                "getCashConfig()", "reportBalance(100, 3)", "cashMoney(1, o1, tok, 1.5, 2)"
            }, Calls);
            // A request made from inside the callback keeps its own callback.
            cash.getCashConfig((ok, info) => cash.reportBalance(100, 3, Answer));
            // This reply fires the outer callback, which issues reportBalance; the next reply goes
            // to Answer and becomes results[3].
            Reply("CashManager", "GetCashInfoCallBack", "config#t4#0");
            Reply("CashManager", "GetCashInfoCallBack", "balance#t5#0");
            Assert.Equal("True balance", results[3]);
        }
    }
}
