using LitJson;
using UnityEngine;
using Obdatec.Extend;
namespace Obdatec{
    /// <summary>
    /// Platform interface for invite features; the defaults do nothing, so a platform overrides
    /// only what it supports.
    /// </summary>
    public abstract class InviteBase{
        public virtual void init() {

        }

        /// <summary>
        /// 邀请
        /// </summary>
        public virtual void InviteShare() {

        }
        /// <summary>
        /// 被邀请
        /// </summary>
        public virtual void InviteVisit() {

        }
        /// <summary>
        /// 登陆
        /// </summary>
        public virtual void InviteLogin() {

        }
        /// <summary>
        /// 邀请列表(进入页面时获取)
        /// </summary>
        public virtual void GetInviteInfo() {

        }
        /// <summary>
        /// 获取邀请贡献列表
        /// </summary>
        public virtual void GetInviteDevoteList(int page, int offset) {

        }
        /// <summary>
        /// 获取邀请提现列表
        /// </summary>

        public virtual void GetInviteDrawList(int page, int offset) {

        }
        /// <summary>
        /// 广告冲抵
        /// </summary>
        /// <param name="ecpm"></param>
        public virtual void InviteADReport(int ecpm){
            
        }
        /// <summary>
        /// 绑定微信
        /// </summary>
        public virtual void InviteBindWX(string openid, string accessToken, string nickName, string head){

        }
        /// <summary>
        /// 兑换奖励
        /// </summary>
        /// <param name="drawType"></param>
        /// <param name="amount"></param>
        public virtual void InviteWithDraw(int drawType, float amount){

        }
        /// <summary>
        /// 获取用户排名
        /// </summary>
        public virtual void InviteGetRankInfo(){

        }
        /// <summary>
        /// 过关上报
        /// </summary>
        /// <param name="level"></param>
        public virtual void InvitePassReport(int level){

        }
    }
}
