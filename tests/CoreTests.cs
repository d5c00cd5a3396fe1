/*
 * Tests CoreManager, and TjManager for analytics, against a fake Java side. A test puts answers in
 * JavaSide.Answers, calls the manager, and then checks the returned values and the native calls
 * recorded in Calls as "name(args)" strings. Replies from native are simulated with Reply, which
 * sends a message to the named GameObject the way the Java side does. Android tests set the
 * platform before init, so calls go to the fake native side. Editor tests instead point
 * streamingAssetsPath at a fresh folder holding any config files. A test that checks both backends
 * calls Engine.Reset between them, so the second init starts from nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Obdatec.Tests
{
    /// <summary>
    /// The HostTest constructor resets the engine, so each test starts with an empty Calls list and
    /// a fresh Java side.
    /// </summary>
    public class CoreTests : HostTest
    {
        /// <summary>
        /// Android must be set before init, so the singleton is built with the native backend whose
        /// calls land in Calls.
        /// </summary>
        static CoreManager AndroidCore()
        {
            Android();
            CoreManager.Instance.init();
            return CoreManager.Instance;
        }

        /// <summary>
        /// Builds the editor backend. The platform stays at the reset default, and each non-null
        /// text becomes a file the manager can read. A null argument leaves that file absent.
        /// </summary>
        static CoreManager EditorCore(string gameConfig = null, string configVigame = null)
        {
            // Each call gets a new temporary folder, so config files written by another test, or
            // by the Android half of the same test, cannot be read.
            Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
            if (gameConfig != null)
            {
                File.WriteAllText(Application.streamingAssetsPath + "/GameConfig.xml", gameConfig);
            }
            if (configVigame != null)
            {
                File.WriteAllText(Application.streamingAssetsPath + "/ConfigVigame.xml", configVigame);
            }
            // The files are written before init, so they are in place whenever the manager reads
            // them.
            CoreManager.Instance.init();
            return CoreManager.Instance;
        }

        [Fact]
        public void AppAndDeviceInfoGiveTheNativeAnswers()
        {
            CoreManager core = AndroidCore();
            // Each getter is paired with the native method it must reach. The answer is built from
            // that name, so a getter wired to a different native method returns the wrong text.
            // The names differ in places: GetPackageName reaches getPkgName.
            var getters = new (Func<string> get, string native)[]
            {
                (core.GetAppName, "getAppName"), (core.GetChannel, "getChannel"), (core.GetPrjid, "getPrjid"),
                (core.GetAppid, "getAppid"), (core.GetLsn, "getLsn"), (core.GetUuid, "getUuid"), (core.GetImsi, "getImsi"),
                (core.GetImei, "getImei"), (core.GetOaid, "getOaid"), (core.GetAndroidId, "getAndroidId"),
                (core.GetAppkey, "getAppkey"), (core.GetPackageName, "getPkgName"), (core.GetVerName, "getVerName"),
                (core.GetBuyChannel, "getBuyChannel"), (core.GetBuyUserId, "getBuyUserId"),
                (core.getSignMd5, "getSignMd5"), (core.getOpenGLVersion, "getOpenGLVersion")
            };
            foreach (var (get, native) in getters)
            {
                JavaSide.Answers[native] = native + " answer";
                Assert.Equal(native + " answer", get());
                // Calls keeps growing over the loop, so only its last entry belongs to this
                // getter.
                Assert.Equal(native + "()", Calls[Calls.Count - 1]);
            }
            // These answers are not strings. The net state comes back as the int, and HarmonyOS is
            // reported true for 1 and false for 2.
            JavaSide.Answers["getNetState"] = 2;
            Assert.Equal(2, core.GetNetState());
            JavaSide.Answers["getIsHarmonyOs"] = 1;
            Assert.True(core.GetIsHarmonyOs());
            JavaSide.Answers["getIsHarmonyOs"] = 2;
            Assert.False(core.GetIsHarmonyOs());
        }

        [Fact]
        public void EditorAppInfoIsTheProductNameAndChannelOppo()
        {
            Application.productName = "Tetris";
            CoreManager core = EditorCore();
            Assert.Equal("Tetris", core.GetAppName());
            Assert.Equal("oppo", core.GetChannel());
        }

        [Fact]
        public void SwitchesAndRemoteValues()
        {
            CoreManager core = AndroidCore();
            JavaSide.Answers["getAuditSwitch"] = true;
            JavaSide.Answers["getCustomSwitch"] = "on";
            JavaSide.Answers["getConfigValue"] = "5";
            Assert.True(core.GetAuditSwitch());
            Assert.Equal("on", core.GetCustomSwitch("music"));
            // GetRedPacketSwitch goes through the same native switch with the key "redpacket", as
            // the third recorded call shows.
            Assert.Equal("on", core.GetRedPacketSwitch());
            Assert.Equal("5", core.GetConfigValue("level"));
            Assert.Equal(new[] { "getAuditSwitch()", "getCustomSwitch(music)", "getCustomSwitch(redpacket)", "getConfigValue(level)" }, Calls);
            // Reset drops the Android platform, the answers and the calls, so EditorCore builds
            // the editor backend. There, with no config files, the value for "level" is "2".
            Engine.Reset();
            Assert.Equal("2", EditorCore().GetConfigValue("level"));
        }

        [Fact]
        public void PagesAndStoreReachTheirNativeMethods()
        {
            CoreManager core = AndroidCore();
            core.OpenActivityPage();
            core.OpenActivityNotice();
            core.OpenRank();
            core.OpenUserAgreement();
            core.OpenPrivacyPolicy();
            core.OpenUserAgreementByWeb();
            core.OpenUserAgreementNoCompany();
            core.OpenFeedback();
            core.OpenMarketPlus("market://x", "p");
            core.OpenUrl("http://a");
            core.OpenInnerUrl("http://b");
            core.OpenDialogWeb("http://c", "Terms");
            core.OpenActivityWeb("http://d", "Event");
            core.JumpComment();
            // Every page method makes exactly one native call, with its arguments passed through
            // in the order given.
            Assert.Equal(new[]
            {
                "openActivityPage()", "openActivityNotice()", "openRank()", "openUserAgreement()", "openPrivacyPolicy()",
                "openUserAgreementByWeb()", "openUserAgreementNoCompany()", "openFeedback()", "openMarketPlus(market://x, p)",
                "openUrl(http://a)", "openInnerUrl(http://b)", "openDialogWeb(http://c, Terms)", "openActivityWeb(http://d, Event)",
                "jumpComment()"
            }, Calls);
        }

        [Fact]
        public void AccountAndRank()
        {
            CoreManager core = AndroidCore();
            core.SetGameName("Tetris");
            core.CloseAccount();
            core.SumbitRankData("u1", 3, 900, 10, 20);
            // Arguments are forwarded in order, and the native names keep the spelling of the C#
            // methods, such as sumbitRankData.
            Assert.Equal(new[] { "setGameName(Tetris)", "closeAccount()", "sumbitRankData(u1, 3, 900, 10, 20)" }, Calls);
        }

        [Fact]
        public void NotificationsAndShortcut()
        {
            CoreManager core = AndroidCore();
            JavaSide.Answers["fastmark"] = true;
            core.NotifyNotification(7, "Come back", 1000L, 0, new Dictionary<string, string> { { "gift", "gold" } });
            core.CancleNotification(7);
            core.CancleNotificationAll();
            Assert.True(core.Fastmark());
            // The extras dictionary reaches native as {key=value} and the long delay as 1000.
            // fastmark() comes last because Calls keeps call order.
            Assert.Equal(new[] { "notifyNotification(7, Come back, 1000, 0, {gift=gold})", "cancleNotification(7)", "cancleNotificationAll()", "fastmark()" }, Calls);
        }

        [Fact]
        public void RedeemCodeAndSceneName()
        {
            CoreManager core = AndroidCore();
            JavaSide.Answers["CDKeyIsSupport"] = true;
            JavaSide.Answers["redeemEnable"] = true;
            Assert.True(core.CDKeyIsSupport());
            Assert.True(core.isRedeemEnable());
            var answers = new List<string>();
            // A CDKey reply is "msg#state#result". Everything after the second '#' is the result,
            // so "done#1#gold#5" gives state 1, msg "done" and result "gold#5".
            core.UseCDKey("ABC", (state, msg, result) => answers.Add((int)state + " " + msg + " " + result));
            Reply("CoreManager", "CDKeyCallBack", "done#1#gold#5");
            // This second reply finds no callback, because each UseCDKey callback hears one reply
            // only.
            Reply("CoreManager", "CDKeyCallBack", "again#1#x");
            // This callback starts another redeem from inside itself. "used#2#" runs the outer
            // callback, which registers the DEF callback, and "done#1#" then reaches it. The test
            // therefore requires the old callback to be dropped before it is called.
            core.UseCDKey("ABC", (state, msg, result) => core.UseCDKey("DEF", (s, m, r) => answers.Add(m)));
            Reply("CoreManager", "CDKeyCallBack", "used#2#");
            Reply("CoreManager", "CDKeyCallBack", "done#1#");
            Assert.Equal(new[] { "1 done gold#5", "done" }, answers);
            SceneManager.LoadScene("Level2");
            // An empty GetSceneNameCallBack makes the manager send the active scene's name to
            // native through setSceneName.
            Reply("CoreManager", "GetSceneNameCallBack", "");
            Assert.Equal(new[] { "CDKeyIsSupport()", "redeemEnable()", "useCDKey(ABC)", "useCDKey(ABC)", "useCDKey(DEF)", "setSceneName(Level2)" }, Calls);
        }

        [Fact]
        public void RemoteConfigReportsSuccessOnlyForZero()
        {
            CoreManager core = AndroidCore();
            var results = new List<bool>();
            // A reply of "0" reports true and any other code reports false. Each reply uses up the
            // callback.
            core.SetOnNewConfigFectched(results.Add);
            core.InitGameConfig(3);
            Reply("CoreManager", "GetGameConfigCallBack", "0");
            core.SetOnNewConfigFectched(results.Add);
            Reply("CoreManager", "GetGameConfigCallBack", "1");
            // A reply with no callback set is dropped; one set inside the callback is kept.
            Reply("CoreManager", "GetGameConfigCallBack", "0");
            // Trace: the next "0" runs this outer callback, which adds nothing but sets
            // results.Add, so the "1" after it adds false. The results are now true, false, false.
            core.SetOnNewConfigFectched(ok => core.SetOnNewConfigFectched(results.Add));
            Reply("CoreManager", "GetGameConfigCallBack", "0");
            Reply("CoreManager", "GetGameConfigCallBack", "1");
            Assert.Equal(new[] { true, false, false }, results);
            // Setting the callback makes no native call; only initGameConfig(3) is recorded.
            Assert.Equal(new[] { "initGameConfig(3)" }, Calls);
            Engine.Reset();
            core = EditorCore();
            core.SetOnNewConfigFectched(results.Add);
            // In the editor, InitGameConfig answers true at once with no reply needed, so a fourth
            // true is added.
            core.InitGameConfig(3);
            Assert.Equal(new[] { true, false, false, true }, results);
        }

        [Fact]
        public void PointsV1ListReportAndActivity()
        {
            CoreManager core = AndroidCore();
            List<OrdertListItem> orders = null;
            core.GetIntegralData(list => orders = list);
            // Integral replies are "type#payload". Type 1 carries the order list as JSON under
            // ordertList, which is parsed into OrdertListItem objects.
            Reply("CoreManager", "GetIntegralDataCallBack", "1#{\"ordertList\":[{\"orderId\":\"A\",\"quantity\":2},{\"orderId\":\"B\",\"quantity\":1}]}");
            Assert.Equal(new[] { "A", "B" }, orders.ConvertAll(o => o.orderId));
            Assert.Equal(2, orders[0].quantity);

            string report = null;
            // ReportIntegralAll makes no new fetch. It reports the orders from the last list, A
            // and B, each with status "2". A type 2 reply then gives its callback ret, msg and
            // that list, whose count is 2.
            core.ReportIntegralAll((code, msg, list) => report = code + " " + msg + " " + list.Count);
            Reply("CoreManager", "GetIntegralDataCallBack", "2#{\"ret\":\"0\",\"msg\":\"ok\"}");
            Assert.Equal("0 ok 2", report);

            string info = null, outOrder = null;
            core.OpenIntegralActivity(i => info = i);
            // Type 0 goes to the activity callback with everything after the first '#', so
            // "0#page#1" gives "page#1".
            Reply("CoreManager", "GetIntegralDataCallBack", "0#page#1");
            Assert.Equal("page#1", info);
            core.SetIntegralOutOrderIdCallback(id => outOrder = id);
            // The out-order id has its own reply method, and setting its callback records no
            // native call.
            Reply("CoreManager", "IntegralOutOrderIdCallBack", "O-9");
            Assert.Equal("O-9", outOrder);
            Assert.Equal(new[]
            {
                "getIntegralData()", "reportIntegral([{\"orderId\":\"A\",\"status\":\"2\"},{\"orderId\":\"B\",\"status\":\"2\"}])",
                "openIntegralActivity()"
            }, Calls);
            // Each callback asked for again from inside itself hears the next reply.
            core.GetIntegralData(list => core.GetIntegralData(next => orders = next));
            // The empty list runs the outer callback, which registers again, so the list holding C
            // reaches the inner one.
            Reply("CoreManager", "GetIntegralDataCallBack", "1#{\"ordertList\":[]}");
            Reply("CoreManager", "GetIntegralDataCallBack", "1#{\"ordertList\":[{\"orderId\":\"C\"}]}");
            core.ReportIntegralAll((code, msg, list) => core.ReportIntegralAll((c, m, l) => report = m));
            // Reports work the same way: "busy" runs the outer callback, and "again" is what the
            // inner one keeps.
            Reply("CoreManager", "GetIntegralDataCallBack", "2#{\"ret\":\"1\",\"msg\":\"busy\"}");
            Reply("CoreManager", "GetIntegralDataCallBack", "2#{\"ret\":\"0\",\"msg\":\"again\"}");
            core.OpenIntegralActivity(i => core.OpenIntegralActivity(next => info = next));
            Reply("CoreManager", "GetIntegralDataCallBack", "0#first");
            Reply("CoreManager", "GetIntegralDataCallBack", "0#second");
            // Each inner callback heard only the second reply of its pair.
            Assert.Equal("C again second", orders[0].orderId + " " + report + " " + info);
        }

        [Fact]
        public void IntegralRepliesDropBadTypesAndKeepCallbacksForEmptyInfo()
        {
            CoreManager core = AndroidCore();
            var infos = new List<string>();
            core.OpenIntegralActivity(infos.Add);
            // A type that is not a number is dropped, and the callback stays registered.
            Reply("CoreManager", "GetIntegralDataCallBack", "x#page");
            // Empty activity info is also dropped without using up the callback, so "page" is the
            // one delivered and "0#again" then finds none.
            Reply("CoreManager", "GetIntegralDataCallBack", "0#");
            Reply("CoreManager", "GetIntegralDataCallBack", "0#page");
            Reply("CoreManager", "GetIntegralDataCallBack", "0#again");
            Assert.Equal(new[] { "page" }, infos);

            // A null callback still takes a place in the type-3 queue, so "3#first" is used up by
            // it and only "second" reaches infos.
            core.getProductData(null);
            core.getProductData(infos.Add);
            Reply("CoreManager", "GetIntegralDataCallBack", "3#first");
            Reply("CoreManager", "GetIntegralDataCallBack", "3#second");
            Assert.Equal(new[] { "page", "second" }, infos);
        }

        [Fact]
        public void PointsV2AndV3QueueUnderTheirActionsFirstInFirstOut()
        {
            CoreManager core = AndroidCore();
            var answers = new List<string>();
            core.getOrderData("o1", r => answers.Add("v2 " + r));
            core.getOrderDataV3("o2", r => answers.Add("v3 " + r));
            core.getProductData(r => answers.Add("product " + r));
            core.getProductDataV3(r => answers.Add("productV3 " + r));
            core.getLostOrderData(r => answers.Add("lost " + r));
            core.getLostOrderDataV3(r => answers.Add("lostV3 " + r));
            core.updateOrderState("[1]", r => answers.Add("state " + r));
            core.updateOrderStateV3("[2]", r => answers.Add("stateV3 " + r));
            core.openNewIntegralActivity("{a}");
            core.openNewIntegralActivityV3("{b}");
            // Replies by type: 6 is order state, 4 order data, 3 product data and 5 lost orders. A
            // V3 request shares its v2 type and waits behind it. So the first reply of each type
            // answers the v2 callback and the second answers the V3 one.
            foreach (string reply in new[] { "6#a", "4#b", "3#c", "5#d", "4#e", "3#f", "5#g", "6#h" })
            {
                Reply("CoreManager", "GetIntegralDataCallBack", reply);
            }
            Assert.Equal(new[] { "state a", "v2 b", "product c", "lost d", "v3 e", "productV3 f", "lostV3 g", "stateV3 h" }, answers);
            // Native names are recorded as they stand, such as getProdouctData. The two activity
            // openers register no callback.
            Assert.Equal(new[]
            {
                "getOrderData(o1)", "getOrderDataV3(o2)", "getProdouctData()", "getProdouctDataV3()", "getLostOrderData()",
                "getLostOrderDataV3()", "updateOrderState([1])", "updateOrderStateV3([2])", "openNewIntegralActivity({a})",
                "openNewIntegralActivityV3({b})"
            }, Calls);
        }

        [Fact]
        public void WordFilter()
        {
            CoreManager core = AndroidCore();
            JavaSide.Answers["wordFilter"] = "**";
            core.wordFilterUpdate();
            Assert.Equal("**", core.wordFilter("bad"));
            Assert.Equal(new[] { "wordFilterUpdate()", "wordFilter(bad)" }, Calls);
            Engine.Reset();
            // The filtered text is the native answer, while the editor returns the word unchanged.
            Assert.Equal("bad", EditorCore().wordFilter("bad"));
        }

        [Fact]
        public void Questionnaire()
        {
            CoreManager core = AndroidCore();
            var answers = new List<string>();
            JavaSide.Answers["getQuestionResState"] = 2;
            // Question replies are "action#info". downComplete goes to getVerForNet, queryPopList
            // to getQuestionWinConfig, and close to openQuestionH5.
            core.openQuestionH5("w1", (ok, info) => answers.Add("close " + ok + " " + info));
            core.getQuestionWinConfig((ok, info) => answers.Add("config " + ok + " " + info));
            core.getVerForNet((ok, info) => answers.Add("ver " + ok + " " + info));
            Assert.Equal(2, (int)core.getQuestionResState());
            Reply("CoreManager", "GetQuestionDataCallBack", "downComplete#v2");
            Reply("CoreManager", "GetQuestionDataCallBack", "queryPopList#[1]");
            Reply("CoreManager", "GetQuestionDataCallBack", "close#1");
            Assert.Equal(new[] { "ver True v2", "config True [1]", "close True 1" }, answers);
            // getQuestionResState() is recorded last because it ran after the three registrations.
            Assert.Equal(new[] { "openQuestionH5(w1)", "getQuestionWinConfig()", "getVerForNet()", "getQuestionResState()" }, Calls);
        }

        [Fact]
        public void Survey()
        {
            CoreManager core = AndroidCore();
            var answers = new List<string>();
            JavaSide.Answers["getSurveyResState"] = 3;
            // The survey uses the same actions as the questionnaire but has its own reply method,
            // GetSurveyDataCallBack.
            core.openSurveyH5("w2", (ok, info) => answers.Add("close " + ok + " " + info));
            core.getSurveyWinConfig((ok, info) => answers.Add("config " + ok + " " + info));
            core.getSurveyVerForNet((ok, info) => answers.Add("ver " + ok + " " + info));
            Assert.Equal(3, (int)core.getSurveyResState());
            Reply("CoreManager", "GetSurveyDataCallBack", "downComplete#v2");
            Reply("CoreManager", "GetSurveyDataCallBack", "queryPopList#[1]");
            Reply("CoreManager", "GetSurveyDataCallBack", "close#1");
            Assert.Equal(new[] { "ver True v2", "config True [1]", "close True 1" }, answers);
            Assert.Equal(new[] { "openSurveyH5(w2)", "getSurveyWinConfig()", "getSurveyVerForNet()", "getSurveyResState()" }, Calls);
        }

        [Fact]
        public void QuestionnaireCloseRuleAndSeparateSurveyQueue()
        {
            CoreManager core = AndroidCore();
            var answers = new List<string>();
            core.openQuestionH5("w", (ok, info) => answers.Add("q " + ok + " " + info));
            // Two opens queue two close callbacks, which are answered oldest first.
            core.openQuestionH5("w", (ok, info) => answers.Add("q " + ok + " " + info));
            core.getQuestionWinConfig((ok, info) => answers.Add("q " + ok + " " + info));
            core.openSurveyH5("w", (ok, info) => answers.Add("s " + ok + " " + info));
            // The survey close reaches only the survey callback and leaves the question callbacks
            // in place.
            Reply("CoreManager", "GetSurveyDataCallBack", "close#0");
            Reply("CoreManager", "GetQuestionDataCallBack", "close#0");
            // A close reports false for info "0" and true for "1" or "x". The second open hears
            // "close#x".
            Reply("CoreManager", "GetQuestionDataCallBack", "close#x");
            // queryPopList with "x" reports false, while "[1]" earlier reported true.
            Reply("CoreManager", "GetQuestionDataCallBack", "queryPopList#x");
            Assert.Equal(new[] { "s False 0", "q False 0", "q True x", "q False x" }, answers);
        }

        [Fact]
        public void GameConfigFileIsReadUnderTheCurrentChannel()
        {
            CoreManager core = AndroidCore();
            // GameConfig.xml is read through getAssetsFileData, and the value is taken under the
            // element named by the current channel. Here that is huawei, giving "2".
            JavaSide.Answers["getAssetsFileData"] = "<root><vivo><coins>1</coins></vivo><huawei><coins>2</coins></huawei></root>";
            JavaSide.Answers["getChannel"] = "huawei";
            Assert.Equal("2", core.getGameConfigXmlByKey("coins"));
            // A key that is not present gives an empty string.
            Assert.Equal("", core.getGameConfigXmlByKey("gems"));
            Assert.Equal("getAssetsFileData(GameConfig.xml)", Calls[0]);
            Engine.Reset();
            // The editor reads the file from streamingAssetsPath under channel oppo, giving "3". A
            // missing asset file reads as empty.
            core = EditorCore("<root><vivo><coins>1</coins></vivo><oppo><coins>3</coins></oppo></root>");
            Assert.Equal("3", core.getGameConfigXmlByKey("coins"));
            Assert.Equal("", core.getAssetsFileData("missing.txt"));
        }

        [Fact]
        public void VigameConfigValue()
        {
            CoreManager core = AndroidCore();
            JavaSide.Answers["getConfigVigameValue"] = "1";
            Assert.Equal("1", core.getConfigVigameValue("update"));
            Assert.Equal(new[] { "getConfigVigameValue(update)" }, Calls);
            Engine.Reset();
            // The editor parses ConfigVigame.xml itself, and a leading comment node does not stop
            // the lookup of ads.
            core = EditorCore(configVigame: "<ConfigVigame><!-- on --><update>0</update><ads>7</ads></ConfigVigame>");
            Assert.Equal("7", core.getConfigVigameValue("ads"));
        }

        [Fact]
        public void ApkUpdateInfoAndCallback()
        {
            CoreManager core = AndroidCore();
            UpdateInfo update = null;
            // Registered again from inside the callback, it hears the next check.
            core.SetApkUpdateInfoCallBack(info => core.SetApkUpdateInfoCallBack(next => update = next));
            // Each JSON reply is parsed into UpdateInfo. The flag 0 reply only runs the outer
            // callback, which registers again, so update holds the second reply with flag 1.
            Reply("CoreManager", "ApkUpdateCallBack", "{\"flag\":\"0\"}");
            Reply("CoreManager", "ApkUpdateCallBack", "{\"flag\":\"1\",\"version\":\"2.0\",\"downurl\":\"http://apk\"}");
            Assert.True(update.CanUpdate);
            Assert.Equal("http://apk", update.GetDownurl());
            Engine.Reset();
            // The editor has no update: the result code is "-1" and CanUpdate is false.
            update = EditorCore().GetUpdateInfo();
            Assert.Equal("-1", update.GetResultCode());
            Assert.False(update.CanUpdate);
        }

        [Fact]
        public void UpdateInfoFlagRulesAndFieldsOnlyText()
        {
            // Flag "1" is Force, "2" is Optional, and any other value is None.
            Assert.Equal(UpdateInfo.UpdateFlags.Force, new UpdateInfo { flag = "1" }.UpdateFlag);
            Assert.Equal(UpdateInfo.UpdateFlags.Optional, new UpdateInfo { flag = "2" }.UpdateFlag);
            UpdateInfo none = new UpdateInfo { flag = "3", version = "2.0", downurl = "http://apk" };
            Assert.Equal(UpdateInfo.UpdateFlags.None, none.UpdateFlag);
            // With flag None, CanUpdate is false, and the version and download URL read as empty
            // even though they are set.
            Assert.False(none.CanUpdate);
            Assert.Equal("", none.GetDownurl());
            Assert.Equal("", none.GetVersion());
            // A blank version also blocks an update, even with a download URL.
            Assert.False(new UpdateInfo { flag = "2", version = " ", downurl = "http://apk" }.CanUpdate);
            Assert.Equal("2.0", new UpdateInfo { flag = "2", version = "2.0" }.GetVersion());
            // ToString writes all nine fields as JSON strings in this fixed order, with unset ones
            // empty.
            Assert.Equal("{\"server\":\"\",\"progressType\":\"\",\"flag\":\"1\",\"downurl\":\"\",\"domain\":\"\",\"resultCode\":\"\",\"notifyIcon\":\"\",\"version\":\"\",\"tips\":\"\"}",
                new UpdateInfo { flag = "1" }.ToString());
        }

        [Fact]
        public void SignatureCheckIsRefusedWithBothEvents()
        {
            CoreManager core = AndroidCore();
            // TjManager is initialized so that the check's analytics events reach native.
            TjManager.Instance.init();
            JavaSide.Answers["getSignature"] = "true";
            string outcome = null;
            core.CheckSignature(() => outcome = "succ", () => outcome = "fail");
            // With the native answer "true", the check still takes the fail path and sends the
            // fail event after getSignature.
            Assert.Equal("fail", outcome);
            Assert.Equal(new[] { "tjCustomEvent(dn_checksign_start)", "getSignature()", "tjCustomEvent(dn_checksign_fail)" }, Calls);
        }

        [Fact]
        public void AnalyticsEventReachesNative()
        {
            Android();
            TjManager.Instance.init();
            // The event name is forwarded unchanged to tjCustomEvent.
            TjManager.Instance.TJCustomEvent("level_up");
            Assert.Equal(new[] { "tjCustomEvent(level_up)" }, Calls);
        }
    }
}
