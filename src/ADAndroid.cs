/*
 * Android ad backend: every override forwards its call to the Android bridge singleton, naming the
 * native method by string and passing the arguments in order. ADManager creates it when running on
 * Android and routes all ad calls through it. The query methods return whatever typed value the
 * bridge hands back.
 */
using System;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    class ADAndroid : ADBase
    {
        AndroidJavaObject curActivity;

        public override void init()
        {
        }

        public override void OpenAd(String adName)
        {
            Singleton<AndroidBridge>.Instance.CallFun("openAd", adName);
        }

        /// <summary>
        /// Sends the same native method name as OpenYsAd but without the trailing 1 argument, so
        /// the native side receives five values instead of six.
        /// </summary>
        [Obsolete("此方法已过时")]
        public override void OpenAd(String adName, int width, int height, int x, int y)
        {
            Singleton<AndroidBridge>.Instance.CallFun("openYsAd", adName, width, height, x, y);
        }

        public override void OpenYsAd(String adName, int width, int height, int x, int y)
        {
            Singleton<AndroidBridge>.Instance.CallFun("openYsAd", adName, width, height, x, y, 1);
        }

        public override void CloseAd(String adName)
        {
            Singleton<AndroidBridge>.Instance.CallFun("closeAd", adName);
        }

        public override bool IsAdReady(string adName)
        {
            // Readiness is decided natively. ADManager polls this once a second while a delayed
            // open is waiting, except in the Windows editor.
            return Singleton<AndroidBridge>.Instance.CallFun<bool>("isAdReady", adName);
        }

        public override bool IsAdBeOpenInLevel(string adName, int level)
        {
            return Singleton<AndroidBridge>.Instance.CallFun<bool>("isAdBeOpenInLevel", adName, level);
        }

        public override string GetAdPositionParam(String adName, String param)
        {
            return Singleton<AndroidBridge>.Instance.CallFun<string>("getAdPositionParam", adName, param);
        }

        public override bool IsAdTypeExist(string adName)
        {
            return Singleton<AndroidBridge>.Instance.CallFun<bool>("isAdTypeExist", adName);
        }

        public override int GetVideoLimitOpenNum()
        {
            return Singleton<AndroidBridge>.Instance.CallFun<int>("getVideoLimitOpenNum");
        }
    }
}
