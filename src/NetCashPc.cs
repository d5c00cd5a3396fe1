/*
 * Non-Android backend for NetCashManager in which every override is empty, so requests reach no
 * server and no reply is produced. Callbacks queued by the manager stay pending unless
 * GetNetCashInfoCallBack receives a matching "status#action#desc" string.
 */
using UnityEngine;
using Obdatec;
using Obdatec.Extend;

namespace Obdatec
{
    class NetCashPc : NetCashBase
    {
        public override void init()
        {
        }

        /// <summary>
        /// By the time this runs the manager has already queued the "guest_login" callback, and
        /// that callback waits until a matching reply arrives.
        /// </summary>
        public override void NetCashLogin()
        {
        }

        public override void NetCashGetUserInfo(string userId, string apiToken)
        {
        }

        public override void NetCashEnterWallet()
        {
        }

        public override void NetCashBindWX(string openId, string accessToken, string nickName, string head) 
        {
        }

        public override void NetCashQuickAward(int ecpm, string scene, int isVideo)
        { 
        }

        public override void NetCashWithdraw(int drawType, float amount)
        { 
        }

        public override void NetCashLimitWithdraw(int drawType, float amount)
        { 
        }

        public override void NetCashWXLogin(string openid, string accessToken, string nickName, string head)
        { 
        }
        public override void NetCashGetPigglyInfo() 
        { 
        }

        public override void NetCashGetPiggly() 
        { 
        }

        public override void NetCashRecordRequire(string requireType) 
        { 
        }

        public override void NetCashWithDrawConfig() 
        { 
        }

        public override void NetCashRequireWithDraw(string drawId, string userType, float amount) 
        { 
        }

        public override void NetCashNewWithDraw(string drawId, string userType, float amount) 
        { 
        }

        public override void NetCashGetCoins() 
        {
        }

        public override void NetCashAwardCoins(int ecpm) 
        {
        }

        public override void NetCashWithDrawCoins(string userType, int drawType, float amount) 
        {
        }
    }
}
