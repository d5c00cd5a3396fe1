/*
 * Checks ADManager on Android through its log of Java calls and the native replies a test sends.
 * Each test builds the manager with AndroidAds, sets what JavaSide answers by method name, replies
 * to the ADManager object with Reply and compares Calls. Polling only advances when a test calls
 * Engine.Tick.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Obdatec.Tests
{
    public class AdTests : HostTest
    {
        static ADManager AndroidAds()
        {
            Android();
            ADManager.Instance.init();
            return ADManager.Instance;
        }

        /// <summary>
        /// A 1080x1920 root canvas holding a 200x100 rect that spans 50..250 and 700..800 from its
        /// bottom-left, the worked example of ConvertNativeParam.
        /// </summary>
        static RectTransform RectOnCanvas()
        {
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1080f, 1920f);
            GameObject panel = new GameObject("Panel", typeof(RectTransform));
            panel.transform.SetParent(canvas.transform);
            panel.GetComponent<RectTransform>().sizeDelta = new Vector2(1080f, 1920f);
            RectTransform rect = new GameObject("Slot", typeof(RectTransform)).GetComponent<RectTransform>();
            rect.SetParent(panel.transform);
            rect.sizeDelta = new Vector2(200f, 100f);
            // Offsets from the panel centre, 540 and 960, put the slot's centre at 150,750 from
            // the bottom-left, so it spans 50..250 and 700..800.
            rect.anchoredPosition = new Vector2(150f - 540f, 750f - 960f);
            return rect;
        }

        [Fact]
        public void VideoAdOpensWhenReadyAndAnswersOnce()
        {
            ADManager ads = AndroidAds();
            var results = new List<string>();
            ads.OpenAd("reward", (result, param) => results.Add(result + " " + param));
            // When the ad is not ready, the callback runs at once with NotReady, and only the
            // readiness check reaches Java.
            Assert.Equal(new[] { "NotReady " }, results);
            Assert.Equal(new[] { "isAdReady(reward)" }, Calls);

            JavaSide.Answers["isAdReady"] = true;
            ADParam got = null;
            // Two callbacks are registered for one position. The first reply runs both, setting
            // got and adding Success 35, and the second reply finds none.
            ads.OpenAd("reward", (result, param) => got = param);
            ads.OpenAd("reward", (result, param) => results.Add(result + " " + param.GetEcpm()));
            // Opening a video ad mutes sound until its reply arrives.
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal("openAd(reward)", Calls[Calls.Count - 1]);
            // Reply fields are, in order: position, success flag, ecpm, sid, agent name, open
            // type, trade id and extra.
            Reply("ADManager", "VideoCallBack", "reward#true#35#s1#agent#video#t1#extra");
            Reply("ADManager", "VideoCallBack", "reward#true#35");
            Assert.Equal(1f, AudioListener.volume);
            Assert.Equal(new[] { "NotReady ", "Success 35" }, results);
            Assert.Equal("reward|s1|agent|video|t1", string.Join("|", got.GetPositionName(), got.GetSid(), got.GetAgentName(), got.GetOpenType(), got.GetTradeId()));

            ads.OpenAd("inter", (result, param) => results.Add(result + " " + param.GetEcpm() + " [" + param.GetSid() + "]"));
            Reply("ADManager", "VideoCallBack", "inter#false");
            // A failed reply with two fields gives ecpm 0 and an empty sid.
            Assert.Equal("Failed 0 []", results[2]);
        }

        [Fact]
        public void BannerButtonOpensBannerWithNoCallback()
        {
            AndroidAds();
            JavaSide.Answers["isAdReady"] = true;
            new GameObject("AdButton", typeof(Ad)).GetComponent<Ad>().onBannerClick();
            Assert.Equal(new[] { "isAdReady(banner)", "openAd(banner)" }, Calls);
            // Unlike a video ad, a banner leaves the volume at 1.
            Assert.Equal(1f, AudioListener.volume);
        }

        [Fact]
        public void NativeAdRectBecomesScreenPixels()
        {
            ADManager ads = AndroidAds();
            RectTransform rect = RectOnCanvas();
            // At 1080x1920 the rect goes out unscaled, with y counted from the top: 1920 minus the
            // top edge 800 gives 1120.
            ads.OpenYsAd(rect);
            Screen.width = 720;
            Screen.height = 1280;
            // At 720x1280 every value scales by two thirds and is truncated, so 1120 becomes 746,
            // not 746.67.
            ads.OpenYsAd(rect, "small");
            ads.OpenNativeAd(rect);
            // Given values are scaled from their own 1080x1920 reference, so 300x150 at 30,60
            // becomes 200x100 at 20,40.
            ads.OpenYsAd("f", 300f, 150f, 30f, 60f, 1080f, 1920f);
            ads.OpenAd("g", 300f, 150f, 30f, 60f, 1080f, 1920f);
            // OpenNativeAd and OpenAd send no trailing 1.
            Assert.Equal(new[]
            {
                "openYsAd(yuans, 200, 100, 50, 1120, 1)", "openYsAd(small, 133, 66, 33, 746, 1)", "openYsAd(yuans, 133, 66, 33, 746)",
                "openYsAd(f, 200, 100, 20, 40, 1)", "openYsAd(g, 200, 100, 20, 40)"
            }, Calls);
            Assert.Null(GameObject.Find("temp"));
        }

        [Fact]
        public void OpenWhenReadyPollsEachSecondAndCloseStopsIt()
        {
            ADManager ads = AndroidAds();
            RectTransform rect = RectOnCanvas();
            ads.OpenYsAdWhenReady(rect, "yuans");
            ads.OpenYsAdWhenReady(rect, "yuans");
            // A repeated request starts no second poll: after half a second there is one check.
            Engine.Tick(0.5f);
            Assert.Equal(new[] { "isAdReady(yuans)" }, Calls);
            Engine.Tick(0.5f);
            JavaSide.Answers["isAdReady"] = true;
            // The check at two seconds sees the ad is ready and opens it once.
            Engine.Tick(1f);
            Assert.Equal(new[] { "isAdReady(yuans)", "isAdReady(yuans)", "isAdReady(yuans)", "openYsAd(yuans, 200, 100, 50, 1120, 1)" }, Calls);

            JavaSide.Answers["isAdReady"] = false;
            ads.OpenYsAdWhenReady("yuans", 200f, 100f, 0f, 0f, 1080f, 1920f);
            // This request checks at once; CloseAd then stops its polling, so the later ready
            // answer opens nothing.
            ads.CloseAd("yuans");
            JavaSide.Answers["isAdReady"] = true;
            Engine.Tick(1f);
            Assert.Equal(new[] { "isAdReady(yuans)", "closeAd(yuans)" }, Calls.GetRange(4, Calls.Count - 4));
        }

        [Fact]
        public void AdQueries()
        {
            ADManager ads = AndroidAds();
            JavaSide.Answers["isAdBeOpenInLevel"] = true;
            JavaSide.Answers["getAdPositionParam"] = "30";
            JavaSide.Answers["isAdTypeExist"] = true;
            JavaSide.Answers["getVideoLimitOpenNum"] = 5;
            Assert.True(ads.IsAdBeOpenInLevel("reward", 3));
            Assert.Equal("30", ads.GetAdPositionParam("reward", "cd"));
            Assert.True(ads.IsAdTypeExist("video"));
            Assert.Equal(5, ads.GetVideoLimitOpenNum());
            ads.SetIsShowPcAd(false);
            // No isAdReady answer is set, so the Android query returns false.
            Assert.False(ads.IsAdReady("reward"));
            Application.platform = RuntimePlatform.WindowsEditor;
            // On the Windows editor the answer is true with no Java call made.
            Assert.True(ads.IsAdReady("reward"));
            Assert.Equal(new[] { "isAdBeOpenInLevel(reward, 3)", "getAdPositionParam(reward, cd)", "isAdTypeExist(video)", "getVideoLimitOpenNum()", "isAdReady(reward)" }, Calls);
        }

        [Fact]
        public void AdClickListener()
        {
            ADManager ads = AndroidAds();
            var clicks = new List<string>();
            ads.RegisterAdClickedCallFun(clicks.Add);
            Reply("ADManager", "AdClicked", "banner");
            ads.UnRegisterAdClickedCallFun();
            // After unregistering, a click reply reaches no listener.
            Reply("ADManager", "AdClicked", "reward");
            Assert.Equal(new[] { "banner" }, clicks);
        }
    }
}
