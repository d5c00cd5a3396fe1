/*
 * Tests PayManager against the fake Java side. The tests cover the order overloads, pay replies
 * sent to PayCheckCallBack as "payId#status#userData", the lost-order list held on the Java side,
 * simple queries, store pages and the exit panel. Most tests use the Android backend. Where the
 * editor backend is checked, Engine.Reset comes first and init runs again without the Android
 * platform.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Obdatec.Tests
{
    public class PayTests : HostTest
    {
        /// <summary>
        /// Android is set before init, so orders and queries go to the fake native side.
        /// </summary>
        static PayManager AndroidPay()
        {
            Android();
            PayManager.Instance.init();
            return PayManager.Instance;
        }

        [Fact]
        public void EveryOrderFormIsAnsweredUnpaidOnceThenCleared()
        {
            PayManager pay = AndroidPay();
            var results = new List<string>();
            // A local function, so that every overload gets the same callback, which logs status,
            // id and user data.
            void Answer(PayStatus status, int payId, string userData) => results.Add(status + " " + payId + " " + userData);
            pay.OrderPay(1, Answer);
            pay.OrderPay(2, 600, Answer);
            pay.OrderPay(3, "gem", Answer);
            pay.OrderPay(4, 600, "gem", Answer);
            pay.OrderPay(5, 600, 11, "gem", Answer);
            pay.OrderPayWithType(6, 600, 10, "gem", Answer);
            // With the fake Java side, each order comes back at once as PayFail with its own id
            // and the user data given, or empty if none was given.
            Assert.Equal(new[] { "PayFail 1 ", "PayFail 2 ", "PayFail 3 gem", "PayFail 4 gem", "PayFail 5 gem", "PayFail 6 gem" }, results);
            // Each order is followed by ClearPayList with the same id, so an answered order does
            // not remain in the lost list.
            Assert.Equal(new[]
            {
                "orderPay(1)", "ClearPayList(1)", "orderPay(2, 600)", "ClearPayList(2)", "orderPay(3, gem)", "ClearPayList(3)",
                "orderPay(4, 600, gem)", "ClearPayList(4)", "orderPay(5, 600, 11, gem)", "ClearPayList(5)",
                "orderPayWithType(6, 600, 10, gem)", "ClearPayList(6)"
            }, Calls);
        }

        [Fact]
        public void PayRepliesMapStatusAndNeedACallback()
        {
            AndroidPay();
            Reply("PayManager", "PayCheckCallBack", "7#Paysuccess#x");
            // With no order waiting, the reply is dropped and nothing goes native.
            Assert.Empty(Calls);

            // The editor's backend leaves an order waiting for its reply.
            Engine.Reset();
            PayManager.Instance.init();
            var results = new List<string>();
            // Status words map as follows: Paysuccess to PaySuccess, Paycancel to PayCancel, and
            // both Payfail and Refunded to PayFail. userData keeps any '#' after the second field.
            foreach (string reply in new[] { "7#Paysuccess#a#b", "8#Paycancel#", "9#Payfail#", "10#Refunded#" })
            {
                // Each order registers a callback that the next reply answers. The payId reported
                // is the one in the reply, 7 to 10, not the ordered 1.
                PayManager.Instance.OrderPay(1, (status, payId, userData) => results.Add(status + " " + payId + " " + userData));
                Reply("PayManager", "PayCheckCallBack", reply);
            }
            // No order is waiting, so this reply is dropped.
            Reply("PayManager", "PayCheckCallBack", "11#Paysuccess#");
            // A retry ordered from inside the callback keeps its own callback.
            PayManager.Instance.OrderPay(12, (status, payId, userData) => PayManager.Instance.OrderPay(13, (s, id, d) => results.Add(s + " " + id)));
            // The failure runs the outer callback, which orders 13. That new callback survives and
            // hears the success.
            Reply("PayManager", "PayCheckCallBack", "12#Payfail#");
            Reply("PayManager", "PayCheckCallBack", "13#Paysuccess#");
            Assert.Equal(new[] { "PaySuccess 7 a#b", "PayCancel 8 ", "PayFail 9 ", "PayFail 10 ", "PaySuccess 13" }, results);
        }

        [Fact]
        public void LostOrdersComeFromTheActivity()
        {
            PayManager pay = AndroidPay();
            Assert.Empty(pay.GetLostPayList());
            // The lost list lives on the Java side and is fetched with GetPayList on every call.
            JavaSide.PayList.AddRange(new[] { 3, 4 });
            Assert.Equal(new[] { 3, 4 }, pay.GetLostPayList());
            // ClearPayList removes only that id.
            pay.ClearPayList(3);
            Assert.Equal(new[] { 4 }, pay.GetLostPayList());
            Assert.Equal(new[] { "GetPayList()", "GetPayList()", "ClearPayList(3)", "GetPayList()" }, Calls);
        }

        [Fact]
        public void PayQueries()
        {
            PayManager pay = AndroidPay();
            JavaSide.Answers["getGiftCtrlFlagUse"] = 1;
            JavaSide.Answers["isPayReady"] = true;
            JavaSide.Answers["getDefaultFeeInfo"] = "6 yuan";
            JavaSide.Answers["getDefaultPayType"] = 11;
            JavaSide.Answers["isBillingPointExist"] = true;
            JavaSide.Answers["getButtonType"] = 2;
            JavaSide.Answers["getMarketType"] = 3;
            JavaSide.Answers["isMoreGameBtn"] = true;
            JavaSide.Answers["isSupportExit"] = true;
            // Arguments reach native unchanged, and each answer is returned as native gave it.
            Assert.Equal(1, pay.GetGiftCtrlFlagUse(9));
            Assert.True(pay.IsPayReady());
            Assert.Equal("6 yuan", pay.GetDefaultFeeInfo());
            Assert.Equal(11, pay.GetDefaultPayType());
            Assert.True(pay.IsBillingPointExist("bp1"));
            Assert.Equal(2, pay.GetButtonType(4));
            Assert.Equal(3, pay.GetMarketType());
            Assert.True(pay.IsMoreGameBtn());
            Assert.True(pay.IsSupportExit());
            Assert.Equal(new[]
            {
                "getGiftCtrlFlagUse(9)", "isPayReady()", "getDefaultFeeInfo()", "getDefaultPayType()", "isBillingPointExist(bp1)",
                "getButtonType(4)", "getMarketType()", "isMoreGameBtn()", "isSupportExit()"
            }, Calls);
        }

        [Fact]
        public void StoreAndMoreGames()
        {
            PayManager pay = AndroidPay();
            pay.OpenMarket("com.game");
            pay.OpenAppraise();
            pay.OpenMoreGame();
            Assert.Equal(new[] { "openMarket(com.game)", "openAppraise()", "openMoreGame()" }, Calls);
        }

        /// <summary>
        /// Puts an ExitPanel under two inactive parents, with the panel itself inactive, so showing
        /// it needs a search that also finds inactive objects.
        /// </summary>
        static GameObject NestedExitPanel()
        {
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            GameObject box = new GameObject("Box");
            box.transform.SetParent(canvas.transform);
            box.SetActive(false);
            GameObject panel = new GameObject("ExitPanel", typeof(ExitPanel));
            panel.transform.SetParent(box.transform);
            panel.SetActive(false);
            canvas.SetActive(false);
            return panel;
        }

        [Fact]
        public void ExitUsesTheNativeDialogElseShowsEveryExitPanel()
        {
            PayManager pay = AndroidPay();
            GameObject panel = NestedExitPanel();
            JavaSide.Answers["isSupportExit"] = true;
            // When native supports exit, its own dialog opens through openExitGame and the panel
            // stays hidden.
            pay.ShowExitPanel();
            Assert.False(panel.activeSelf);
            JavaSide.Answers["isSupportExit"] = false;
            // Otherwise the panel itself is activated.
            pay.ShowExitPanel();
            Assert.True(panel.activeSelf);
            Assert.Equal(new[] { "isSupportExit()", "openExitGame()", "isSupportExit()" }, Calls);

            Engine.Reset();
            PayManager.Instance.init();
            panel = NestedExitPanel();
            GameObject other = NestedExitPanel();
            // The editor backend shows every ExitPanel in the scene, not just the first one found.
            PayManager.Instance.ShowExitPanel();
            Assert.True(panel.activeSelf && other.activeSelf);
        }

        [Fact]
        public void ExitPanelButtonsQuitOrHide()
        {
            GameObject panel = new GameObject("ExitPanel", typeof(ExitPanel));
            bool quit = false;
            Application.quitting += () => quit = true;
            // Cancel hides the panel without quitting, while Sure quits the application, which
            // raises Application.quitting.
            panel.GetComponent<ExitPanel>().CancleClick();
            Assert.False(panel.activeSelf);
            Assert.False(quit);
            panel.GetComponent<ExitPanel>().SureClick();
            Assert.True(quit);
        }
    }
}
