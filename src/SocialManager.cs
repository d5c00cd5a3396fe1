/*
 * Holds one pending login callback and one pending user-info callback, and starts each request on
 * the platform backend. It turns the platform's reply string into a bool or a SocialUserInfo. Each
 * reply runs its callback once and clears it, so a new request made before a reply replaces the
 * waiting callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    /// <summary>
    /// Field names must match the reply's JSON keys exactly, since JsonUtility maps public fields
    /// by name; fields with no matching key keep "".
    /// </summary>
    [Serializable]
    public class SocialUserInfo
    {
        public string openid = "";
        public string accesstoken = "";
        public string nickname = "";
        public string headimgUrl = "";
        public string GetOpenId()
        {
            return openid;
        }
        public string GetAccessToken()
        {
            return accesstoken;
        }
        public string GetNickName()
        {
            return nickname;
        }
        public string GetHeadImgUrl()
        {
            return headimgUrl;
        }
        public override string ToString()
        {
            return JsonUtility.ToJson(this);
        }
    }
    public class SocialManager : MonoSingleton<SocialManager, SocialBase>, SingletonInterface<SocialManager>
    {
        public delegate void UserInfoCallback(bool result, SocialUserInfo userInfo);
        private Action<bool> loginCallFun;
        private UserInfoCallback getUserInfoCallFun;

        public void init()
        {
            if (mInterface == null)
            {
                mInterface = Application.platform == RuntimePlatform.Android ? new SocialAndroid() : new SocialPc();
            }
        }

		public void Login(int type, Action<bool> callFun)
		{
			loginCallFun = callFun;
			mInterface.Login(type);
		}

        public void GetUserInfo(int type, UserInfoCallback callFun)
        {
            // Must be stored before the backend call, because SocialPc answers inside that call.
            getUserInfoCallFun = callFun;
            mInterface.GetUserInfo(type);
        }

        public void Share(Dictionary<string, string> attributes)
        {
            mInterface.Share(attributes);
        }

        public void LoginCallBack(string result)
        {
            if (loginCallFun == null)
                return;
            bool isSuccess = false;
            // Only the exact, case-sensitive text "true" counts as success.
            if (result.Equals("true"))
            {
                isSuccess = true;
            }
            Action<bool> callFun = loginCallFun;
            loginCallFun = null;
            callFun(isSuccess);
        }

        public void GetUserInfoCallBack(string result)
        {
            if (getUserInfoCallFun == null)
                return;
            Debug.Log("Social result = " + result);
            // Example "{...}#true": the last five characters are cut off and the rest is parsed as
            // JSON. Any other ending yields false with an empty SocialUserInfo whose fields are
            // all "".
            bool isSuccess = result.EndsWith("#true");
            string json = isSuccess ? result.Substring(0, result.Length - 5) : null;
            SocialUserInfo userInfo = (json == null) ? new SocialUserInfo() : JsonUtility.FromJson<SocialUserInfo>(json);
            UserInfoCallback callFun = getUserInfoCallFun;
            getUserInfoCallFun = null;
            callFun(isSuccess, userInfo);
        }
    }
}
