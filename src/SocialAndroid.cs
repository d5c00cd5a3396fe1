/*
 * Android social backend that sends login and user-info requests to native code by type through
 * AndroidBridge; share attributes are converted to a Java HashMap first.
 */
using System.Collections.Generic;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec
{
    class SocialAndroid : SocialBase
    {
        public override void init()
        {
        }

        public override void Login(int type)
		{
			Singleton<AndroidBridge>.Instance.CallFun("login", type);
		}

        public override void GetUserInfo(int type)
        {
            Singleton<AndroidBridge>.Instance.CallFun("getUserInfo", type);
        }

        public override void Share(Dictionary<string, string> attributes)
        {
            Singleton<AndroidBridge>.Instance.CallFun("share", DicToMap(attributes));
        }

        /// <summary>
        /// Returns null off Android or for a null dictionary, and share is then sent with a null
        /// map. Otherwise each pair is put into a new java.util.HashMap.
        /// </summary>
        AndroidJavaObject DicToMap(Dictionary<string, string> dictionary)
        {
            if (Application.platform != RuntimePlatform.Android)
                return null;
            if (dictionary == null)
                return null;
            AndroidJavaObject javaMap = new AndroidJavaObject("java.util.HashMap");
            foreach (KeyValuePair<string, string> pair in dictionary)
            {
                javaMap.Call<string>("put", pair.Key, pair.Value);
            }
            return javaMap;
        }
    }
}
