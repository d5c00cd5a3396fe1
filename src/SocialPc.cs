/*
 * Desktop social backend that answers user-info requests at once with a fixed test profile, and
 * leaves login and share as base no-ops.
 */
using UnityEngine;
using Obdatec;
using Obdatec.Extend;

namespace Obdatec
{
    class SocialPc : SocialBase
    {
        public override void init()
        {
        }

        public override void GetUserInfo(int type)
        {
            const string jsonStr = "{\"openid\":\"test_openid\", \"nickname\":\"测试玩家\",\"accesstoken\":\"test_token\",\"headimgUrl\":\"headimgUrl\"}#true";
            MonoSingleton<SocialManager, SocialBase>.Instance.GetUserInfoCallBack(jsonStr);
        }
    }
}
