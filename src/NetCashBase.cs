/*
 * Declares the cash and wallet operations a platform backend may support: login, user info, WeChat
 * login and binding, rewards, piggy-bank, coins and several withdrawal forms. Every method is
 * virtual with an empty body, so a subclass overrides only what its platform handles, and any
 * other call returns without effect. All methods return void, so none of them hands data back to
 * the caller directly.
 */
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec{
    public abstract class NetCashBase{
        public virtual void init(){}

        public virtual void NetCashLogin(){}

        public virtual void NetCashGetUserInfo(string userId,string apiToken){}

        public virtual void NetCashEnterWallet(){}

        public virtual void NetCashBindWX(string openId,string accesstoken,string nickName,string head){}

        public virtual void NetCashQuickAward(int ecpm,string scene,int isVideo){}

        public virtual void NetCashWithdraw(int drawType, float amount){}

        public virtual void NetCashLimitWithdraw(int drawType, float amount){}

        public virtual void NetCashWXLogin(string openid,string accessToken,string nickName,string head){}

        public virtual void NetCashGetPigglyInfo(){}

        public virtual void NetCashGetPiggly(){}

        public virtual void NetCashRecordRequire(string requireType){}

        public virtual void NetCashWithDrawConfig(){}

        public virtual void NetCashRequireWithDraw(string drawId,string userType,float amount){}

        public virtual void NetCashNewWithDraw(string drawId,string userType,float amount){}

        public virtual void NetCashGetCoins(){}

        public virtual void NetCashAwardCoins(int ecpm){}

        public virtual void NetCashWithDrawCoins(string userType,int drawType,float amount){}



    }
}
