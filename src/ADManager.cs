/*
 * Ad front end. ADParam wraps the fields of one native result, and ADManager picks a backend in
 * init, opens and closes ads through it, and matches native results back to callers. A full-screen
 * open stores its callback under the position name in callFunDt, and VideoCallBack later parses
 * the '#'-separated reply, fires that entry and removes it. Banner-style opens take a UI
 * RectTransform and turn its canvas rectangle into screen pixels. They can also wait in a
 * coroutine, tracked in ysEnumDics, until the ad is ready. init runs first, since the other
 * methods call mInterface, which init sets when it is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    /// <summary>
    /// Read-only view over the named fields of one native ad result. Every getter goes through
    /// GetValue, so an absent field reads as an empty string rather than throwing.
    /// </summary>
    public class ADParam
    {
        Dictionary<string, string> mDict;

        internal ADParam(Dictionary<string, string> dicts)
        {
            mDict = dicts;
        }

        public String GetValue(String key)
        {
            if (!mDict.ContainsKey(key))
            {
                return "";
            }
            else
            {
                return mDict[key];
            }
        }

        public String GetPositionName()
        {
            return GetValue("positionName");
        }

        public ADResult GetResult()
        {
            // Convert.ToBoolean accepts only "True" or "False" in any letter case. An empty field
            // gives Failed, and any other text throws FormatException.
            String str = GetValue("result");
            if (str.Length > 0 && Convert.ToBoolean(str))
            {
                return ADResult.Success;
            }
            else
            {
                return ADResult.Failed;
            }
        }

        public int GetEcpm()
        {
            // An empty or absent field gives 0. Otherwise the text must be a whole number in int
            // range: "35" gives 35, while "3.5" throws.
            String str = GetValue("ecpm");
            if (str.Length > 0)
            {
                return Convert.ToInt32(str);
            }
            else
            {
                return 0;
            }
        }

        public String GetSid()
        {
            return GetValue("sid");
        }

        public String GetAgentName()
        {
            return GetValue("agentName");
        }

        public String GetOpenType()
        {
            return GetValue("openType");
        }

        public String GetTradeId()
        {
            return GetValue("tradeId");
        }

        public override String ToString()
        {
            // The index check puts the separator only between entries, so two entries give "{a: 1,
            // b: 2}" and an empty dictionary gives "{}".
            String ret = "{";

            int index = 0;
            foreach (var item in mDict)
            {
                if (index > 0)
                {
                    ret += ", ";
                }
                ret += String.Format("{0}: {1}", item.Key, item.Value);
                ++index;
            }
            ret += "}";

            return ret;
        }
    }

    /// <summary>
    /// Callers reach this class through MonoSingleton&lt;ADManager, ADBase&gt;.Instance, as
    /// ExecuteWhenAdReady does. mInterface, inherited from that base, holds the backend.
    /// </summary>
    public class ADManager : MonoSingleton<ADManager, ADBase>, SingletonInterface<ADManager>
    {
        /// <summary>
        /// Receives NotReady with a null ADParam when the ad was not ready; otherwise it receives
        /// the parsed native result.
        /// </summary>
        public delegate void ADCallback(ADResult result, ADParam param);

        /// <summary>
        /// Single click handler: registering replaces any earlier handler instead of adding to it.
        /// </summary>
        Action<string> adClickFun;

        /// <summary>
        /// Creates the platform's backend once; repeated calls keep the existing instance.
        /// </summary>
        public void init()
        {
            if (mInterface == null)
            {
                // Android gets the bridge-backed backend; every other platform, the editor
                // included, gets the PC backend.
                mInterface = Application.platform == RuntimePlatform.Android ? new ADAndroid() : new ADPc();

                mInterface.init();
            }
        }

        /// <summary>
        /// Several callers can wait on the same position. A second callback is combined into the
        /// existing delegate, so one result invokes all of them in registration order.
        /// </summary>
        void AddCallBackFun(String positionName, ADCallback callBackFun)
        {
            if (callBackFun == null)
            {
                throw new Exception("AddCallBackFun callBackFun is null !");
            }
            else
            {
                if (callFunDt.ContainsKey(positionName))
                {
                    callFunDt[positionName] += callBackFun;
                }
                else
                {
                    callFunDt.Add(positionName, callBackFun);
                }
            }
        }

        public void OpenAd(String adName, ADCallback callBackFun = null)
        {
            Debug.Log("ADManger OpenAd : " + adName);
            // When the ad is not ready, the callback is answered at once with NotReady and a null
            // param, and the backend is not asked to open anything.
            if (!IsAdReady(adName))
            {
                if (callBackFun != null)
                {
                    callBackFun(ADResult.NotReady, null);
                }
            }
            else
            {

                // Sound is muted only when a callback is given, because only a registered callback
                // leads VideoCallBack to turn the sound back on.
                if (callBackFun != null)
                {
                    Obdatec.Extend.Sound.SoundMute();
                    AddCallBackFun(adName, callBackFun);
                }
                mInterface.OpenAd(adName);
            }
        }

        /// <summary>
        /// Walks up the parent chain to the first object that has a Canvas and returns that
        /// canvas's root canvas. It returns null if no ancestor has one or if a parent has no
        /// RectTransform.
        /// </summary>
        Canvas findRootCanvas(RectTransform rect)
        {
            if (rect == null)
            {
                return null;
            }

            Canvas canvas = rect.GetComponent<Canvas>();
            if (canvas)
            {
                return canvas.rootCanvas;
            }

            if (rect.parent)
            {
                return findRootCanvas(rect.parent.GetComponent<RectTransform>());
            }

            return null;
        }

        /// <summary>
        /// Measures rect against a canvas-sized area, all in the same local units. Width and height
        /// are the rect's own bounds, and winWidth and winHeight are the area's. X is the gap from
        /// the area's left edge and y the gap from its top edge. Example: an area spanning 0..1080
        /// by 0..1920 and a rect spanning x 100..500 and y 1500..1800 give width 400, height 300, x
        /// 100 and y 120.
        /// </summary>
        void ConvertNativeParam(RectTransform rect, ref float x, ref float y, ref float width, ref float height, ref float winWidth, ref float winHeight)
        {
            Canvas rootCanvas = findRootCanvas(rect);
            // Without a canvas, the outputs keep the values passed in, which both callers set to
            // zero.
            if (rootCanvas == null)
            {
                return;
            }

            RectTransform rootRect = rootCanvas.GetComponent<RectTransform>();
            // The temporary rect sits at the root canvas's bottom-left corner, with its pivot
            // there and the root's size, so its bounds stand for the whole canvas area. It is
            // destroyed as soon as both bounds have been read.
            RectTransform tempRect = new GameObject("temp", typeof(RectTransform)).GetComponent<RectTransform>();
            tempRect.SetParent(rootRect);
            tempRect.pivot = Vector2.zero;
            tempRect.anchorMin = Vector2.zero;
            tempRect.anchorMax = Vector2.zero;
            tempRect.anchoredPosition = Vector2.zero;
            tempRect.localScale = Vector3.one;
            tempRect.sizeDelta = rootRect.sizeDelta;

            Bounds orgBounds = RectTransformUtility.CalculateRelativeRectTransformBounds(rect, rect);
            Bounds bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(rect, tempRect);
            GameObject.Destroy(tempRect.gameObject);

            winWidth = bounds.size.x;
            winHeight = bounds.size.y;

            width = orgBounds.size.x;
            height = orgBounds.size.y;
            x = orgBounds.min.x - bounds.min.x;
            // Y is taken from the top edges, so it counts downward from the top of the area.
            y = bounds.max.y - orgBounds.max.y;

            Debug.Log(String.Format("ConvertNativeParam: width:{0} height:{1} x:{2} y:{3} winWidth:{4} winHeight:{5}", width, height, x, y, winWidth, winHeight));
        }


        [Obsolete("current func is obsoleted ,please use openYsAd instead")]
        public void OpenNativeAd(RectTransform rect, String adName = "yuans")
        {
            float width = 0f;
            float height = 0f;
            float x = 0f;
            float y = 0f;
            float winSizeW = 0f;
            float winSizeH = 0f;
            ConvertNativeParam(rect, ref x, ref y, ref width, ref height, ref winSizeW, ref winSizeH);

            OpenAd(adName, width, height, x, y, winSizeW, winSizeH);
        }

        [Obsolete("current func is obsoleted ,please use OpenYsAd instead")]
        public void OpenAd(string adName, float width, float height, float x, float y, float winSizeW, float winSizeH)
        {
            Debug.Log(string.Format("winSizeW:{0} winSizeH:{1}", winSizeW, winSizeH));

            float scaleWidth = Screen.width / winSizeW;
            float scaleHeight = Screen.height / winSizeH;

            float pxwidth = width * scaleWidth;
            float pxheight = height * scaleHeight;

            float pxLeft = x * scaleWidth;
            float pxTop = y * scaleHeight;
            Debug.Log(string.Format(" w: {0}  h:{1}  x:{2}  y:{3}, {4},{5}", (int)pxwidth, (int)pxheight, (int)pxLeft, (int)pxTop, Screen.width, Screen.height));
            OpenAd(adName, (int)pxwidth, (int)pxheight, (int)pxLeft, (int)pxTop);
        }

        /// <summary>
        /// Opens a banner-style ad over the screen area that rect covers. The rect must sit under a
        /// Canvas for its size to be found.
        /// </summary>
        public void OpenYsAd(RectTransform rect, String adName = "yuans")
        {
            float width = 0f;
            float height = 0f;
            float x = 0f;
            float y = 0f;
            float winSizeW = 0f;
            float winSizeH = 0f;

            ConvertNativeParam(rect, ref x, ref y, ref width, ref height, ref winSizeW, ref winSizeH);

            OpenYsAd(adName, width, height, x, y, winSizeW, winSizeH);
        }

        public void OpenYsAd(string adName, float width, float height, float x, float y, float winSizeW, float winSizeH)
        {
            Debug.Log(string.Format("winSizeW:{0} winSizeH:{1}", winSizeW, winSizeH));

            // The scale turns canvas units into screen pixels on each axis. With Screen.width 1080
            // and winSizeW 540 the scale is 2, so a width of 200 becomes 400 px.
            float scaleWidth = Screen.width / winSizeW;
            float scaleHeight = Screen.height / winSizeH;

            float pxwidth = width * scaleWidth;
            float pxheight = height * scaleHeight;

            float pxLeft = x * scaleWidth;
            float pxTop = y * scaleHeight;
            Debug.Log(string.Format("openYsAd: w: {0}  h:{1}  x:{2}  y:{3}, {4},{5}", (int)pxwidth, (int)pxheight, (int)pxLeft, (int)pxTop, Screen.width, Screen.height));
            // The int casts drop the fraction, so 100.9 px becomes 100.
            OpenYsAd(adName, (int)pxwidth, (int)pxheight, (int)pxLeft, (int)pxTop);
        }

        [Obsolete("此方法已过时，请使用OpenYsAd替代")]
        public void OpenAd(string adName, int pxWidth, int pxHeight, int pxX, int pxY)
        {
            mInterface.OpenAd(adName, pxWidth, pxHeight, pxX, pxY);
        }

        public void OpenYsAd(string adName, int pxWidth, int pxHeight, int pxX, int pxY)
        {
            mInterface.OpenYsAd(adName, pxWidth, pxHeight, pxX, pxY);
        }

        public void CloseAd(String adName)
        {
            Debug.Log("ADManger CloseAd : " + adName);
            // A delayed open still waiting for this position is stopped first, so it cannot open
            // the ad after the ad has been closed.
            if (ysEnumDics.ContainsKey(adName))
            {
                StopCoroutine(ysEnumDics[adName]);
                ysEnumDics.Remove(adName);
            }
            mInterface.CloseAd(adName);
        }

        public bool IsAdReady(String adName)
        {
            // In the Windows editor every ad counts as ready, whatever backend is active.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                return true;
            }
            return mInterface.IsAdReady(adName);
        }

        public bool IsAdBeOpenInLevel(String adName, int level)
        {
            return mInterface.IsAdBeOpenInLevel(adName, level);
        }

        public void VideoCallBack(String param)
        {
            Debug.Log("adlog param = " + param);
            // Fields are matched by position: "reward#true#35" fills positionName, result and
            // ecpm. Fields past the seventh are dropped, and missing ones read later as empty
            // strings.
            String[] ps = param.Split('#');
            String[] psNames = new string[] { "positionName", "result", "ecpm", "sid", "agentName", "openType", "tradeId" };
            Dictionary<string, string> psDict = new Dictionary<string, string>();

            for (int i = 0; i < ps.Length && i < psNames.Length; ++i)
            {
                psDict.Add(psNames[i], ps[i]);
            }

            ADParam aDParam = new ADParam(psDict);
            String positionName = aDParam.GetPositionName();
            ADResult result = aDParam.GetResult();
            // A result for a position with no registered callback is ignored, and the sound stays
            // as it is.
            if (!callFunDt.ContainsKey(positionName))
            {
                return;
            }
            else
            {
                // Sound muted by OpenAd is restored before the callback runs. The entry is removed
                // afterwards, so each callback registered for this position fires once, for this
                // one result.
                Obdatec.Extend.Sound.SoundOpen();
                callFunDt[positionName](result, aDParam);
                callFunDt[positionName] = null;
                callFunDt.Remove(positionName);
            }
        }

        public String GetAdPositionParam(String positionName, String param)
        {
            return mInterface.GetAdPositionParam(positionName, param);
        }

        public bool IsAdTypeExist(String positionName)
        {
            return mInterface.IsAdTypeExist(positionName);
        }

        public int GetVideoLimitOpenNum()
        {
            return mInterface.GetVideoLimitOpenNum();
        }

        public void AdClicked(string positionName)
        {
            if (adClickFun != null)
            {
                adClickFun(positionName);
            }
        }

        public void RegisterAdClickedCallFun(Action<string> action)
        {
            this.adClickFun = action;
        }

        public void UnRegisterAdClickedCallFun()
        {
            this.adClickFun = null;
        }

        /// <summary>
        /// Checks readiness once per second with no time limit and runs the callback on the first
        /// check that finds the ad ready. Only StopCoroutine, as CloseAd uses, ends a wait early.
        /// </summary>
        IEnumerator ExecuteWhenAdReady(String positionName, Action callback)
        {
            while (!MonoSingleton<ADManager, ADBase>.Instance.IsAdReady(positionName))
            {
                yield return new WaitForSeconds(1f);
            }
            Debug.Log("ExecuteWhenAdReady callback");
            callback();
        }

        /// <summary>
        /// Only one pending open per position name is allowed. A second request made while one is
        /// waiting is logged and dropped, even if it uses a different rect.
        /// </summary>
        public void OpenYsAdWhenReady(RectTransform rect, string positionName)
        {
            if (ysEnumDics.ContainsKey(positionName))
            {
                Debug.LogWarning("Don't open same positionName repeated!");
                return;
            }

            IEnumerator enumerator = ExecuteWhenAdReady(positionName, () =>
            {
                OpenYsAd(rect, positionName);
                if (ysEnumDics.ContainsKey(positionName))
                {
                    ysEnumDics.Remove(positionName);
                }
            });
            // The entry is added before StartCoroutine because the coroutine runs up to its first
            // wait right away. If the ad is already ready, the callback runs inside
            // StartCoroutine, and its removal must find the entry there.
            ysEnumDics.Add(positionName, enumerator);
            StartCoroutine(enumerator);
        }

        public void OpenYsAdWhenReady(string positionName, float width, float height, float x, float y, float winSizeW, float winSizeH)
        {
            if (ysEnumDics.ContainsKey(positionName))
            {
                Debug.LogWarning("Don't open same positionName repeated!");
                return;
            }

            IEnumerator enumerator = ExecuteWhenAdReady(positionName, () =>
            {
                OpenYsAd(positionName, width, height, x, y, winSizeW, winSizeH);
                if (ysEnumDics.ContainsKey(positionName))
                {
                    ysEnumDics.Remove(positionName);
                }
            });
            ysEnumDics.Add(positionName, enumerator);
            StartCoroutine(enumerator);
        }

        public void SetIsShowPcAd(bool isShow)
        {
            mInterface.SetIsShowPcAd(isShow);
        }

        /// <summary>
        /// Maps a position name to the pending result callbacks for that position; OpenAd fills it
        /// and VideoCallBack empties it.
        /// </summary>
        Dictionary<String, ADCallback> callFunDt = new Dictionary<string, ADCallback>();
        /// <summary>
        /// Maps a position name to the waiting coroutine of a delayed open. An entry leaves when
        /// its open runs or when CloseAd stops it.
        /// </summary>
        Dictionary<String, System.Collections.IEnumerator> ysEnumDics = new Dictionary<String, IEnumerator>();
    }
}
