using System;
using System.Collections.Generic;
using LitJson;
using Obdatec.Extend;
using UnityEngine;
#if UNITY_ANDROID
using UnityEngine.Android;

namespace Obdatec
{
    class CoreAndroid : CoreBase{
        public override void init(){

        }

        public override void UseCDKey(string dhm)
        {
            AndroidBridge.Instance.CallFun("useCDKey",dhm);
        }

        public override bool CDKeyIsSupport()
        {
            return AndroidBridge.Instance.CallFun<bool>("CDKeyIsSupport");
        }

        public override void OpenActivityPage()
        {
            AndroidBridge.Instance.CallFun("openActivityPage");
        }

        public override void OpenActivityNotice()
        {
            AndroidBridge.Instance.CallFun("openActivityNotice");
        }

        public override void OpenRank()
        {
            AndroidBridge.Instance.CallFun("openRank");
        }

        public override void OpenUserAgreement()
        {
            AndroidBridge.Instance.CallFun("openUserAgreement");
        }
        public override void OpenUserAgreementNoCompany()
        {
            AndroidBridge.Instance.CallFun("openUserAgreementNoCompany");
        }
        public override void OpenPrivacyPolicy()
        {
            AndroidBridge.Instance.CallFun("openPrivacyPolicy");
        }

        public override void OpenUserAgreementByWeb()
        {
            AndroidBridge.Instance.CallFun("openUserAgreementByWeb");
        }

        public override void OpenFeedback()
        {
            AndroidBridge.Instance.CallFun("openFeedback");
        }

        public override void SumbitRankData(string userId,int level ,int score,int usedCoins,int leftCoins)
        {
            AndroidBridge.Instance.CallFun("sumbitRankData", userId, level,score,usedCoins,leftCoins);
        }

        public override void SetGameName(string gameName)
        {
            AndroidBridge.Instance.CallFun("setGameName", gameName);
        }

        public override string GetAppName() {
            return AndroidBridge.Instance.CallFun<string>("getAppName");
        }

        public override string GetChannel() {
            return AndroidBridge.Instance.CallFun<string>("getChannel");
        }
        public override string GetPrjid() {
            return AndroidBridge.Instance.CallFun<string>("getPrjid");
        }
        public override string GetAppid() {
            return AndroidBridge.Instance.CallFun<string>("getAppid");
        }
        public override string GetLsn() {
            return AndroidBridge.Instance.CallFun<string>("getLsn");
        }
        public override string GetUuid() {
            return AndroidBridge.Instance.CallFun<string>("getUuid");
        }
        public override string GetImsi() {
            return AndroidBridge.Instance.CallFun<string>("getImsi");
        }
        public override string GetImei() {
            return AndroidBridge.Instance.CallFun<string>("getImei");
        }
        public override string GetOaid() {
            return AndroidBridge.Instance.CallFun<string>("getOaid");
        }
        public override string GetAndroidId(){
            return AndroidBridge.Instance.CallFun<string>("getAndroidId");
        }
        public override string GetAppkey() {
            return AndroidBridge.Instance.CallFun<string>("getAppkey");
        }
        public override int GetNetState(){
            return AndroidBridge.Instance.CallFun<int>("getNetState");
        }

        public override string GetSignature() {
            return AndroidBridge.Instance.CallFun<string>("getSignature");
        }
        public override string GetPackageName() {
            return AndroidBridge.Instance.CallFun<string>("getPkgName");
        }
        public override string GetVerName() {
            return AndroidBridge.Instance.CallFun<string>("getVerName");
        }
        public override bool GetAuditSwitch() {
            return AndroidBridge.Instance.CallFun<bool>("getAuditSwitch");
        }
        public override string GetCustomSwitch(string key) {
            return AndroidBridge.Instance.CallFun<string>("getCustomSwitch", key);
        }
        public override bool GetIsHarmonyOs() {
            return AndroidBridge.Instance.CallFun<int>("getIsHarmonyOs") == 1;
        }

        public override void OpenUrl(string url) {
            AndroidBridge.Instance.CallFun("openUrl", url);
        }
        public override void OpenInnerUrl(string url) {
            AndroidBridge.Instance.CallFun("openInnerUrl", url);
        }

        public override void OpenDialogWeb(String url, String title)  {
            AndroidBridge.Instance.CallFun("openDialogWeb", url, title);
        }

        public override void OpenActivityWeb(String url, String title) {
            AndroidBridge.Instance.CallFun("openActivityWeb", url, title);
        }
        public override void OpenMarketPlus(String url, String param) {
            AndroidBridge.Instance.CallFun("openMarketPlus", url, param);
        }

        public override void NotifyNotification(int id, string body, long fireDate, int unitInterval, Dictionary<string, string> userinfo)
        {
            AndroidBridge.Instance.CallFun("notifyNotification", id, body, fireDate, unitInterval, DicToMap(userinfo));
        }

        public override void CancleNotification(int id)
        {
            AndroidBridge.Instance.CallFun("cancleNotification", id);
        }

        public override void CancleNotificationAll()
        {
            AndroidBridge.Instance.CallFun("cancleNotificationAll");
        }

        public override bool Fastmark()
        {
            return AndroidBridge.Instance.CallFun<bool>("fastmark");
        }

        public override void JumpComment()
        {
            AndroidBridge.Instance.CallFun("jumpComment");
        }

        public override void CloseAccount(){
            AndroidBridge.Instance.CallFun("closeAccount");
        }


        private AndroidJavaObject DicToMap(Dictionary<string, string> dictionary)
        {
            if (Application.platform != RuntimePlatform.Android) { return null; }
            if (dictionary == null) { return null; }

            var hashTable = new AndroidJavaObject("java.util.HashMap");
            foreach (var d in dictionary)
            {
                hashTable.Call<string>("put", d.Key, d.Value);
            }

            return hashTable;
        }
        #region 渠道平台配置拿meta-data、积分墙与红包群
        public override void InitGameConfig(int version){
            AndroidBridge.Instance.CallFun("initGameConfig",version);
        }
        public override string GetConfigValue(string key) {
            return AndroidBridge.Instance.CallFun<string>("getConfigValue", key);
        }
        public override void GetIntegralData(){
            AndroidBridge.Instance.CallFun("getIntegralData");
        }
        public override void ReportIntegral(string json){
            AndroidBridge.Instance.CallFun("reportIntegral",json);
        }
        public override void OpenIntegralActivity() {
            AndroidBridge.Instance.CallFun("openIntegralActivity");
        }
        public override void wordFilterUpdate(){
            AndroidBridge.Instance.CallFun("wordFilterUpdate");
        }
        public override string wordFilter(string sentence){
            return AndroidBridge.Instance.CallFun<string>("wordFilter",sentence);
        }
        #endregion


        #region 以下代码为兑换码平台中新增的功能的
        /// <summary>
        /// 设置场景名，方便触发兑换码
        /// </summary>
        /// <param name="name"></param>
        public override void setSceneName(string name){
            AndroidBridge.Instance.CallFun("setSceneName",name);
        }
        /// <summary>
        /// 判断兑换码按钮是否可显示
        /// </summary>
        /// <returns></returns>
        public override bool isRedeemEnable(){
            return AndroidBridge.Instance.CallFun<bool>("redeemEnable");
        }

        /// <summary>
        /// 设置支付订单 官方sdk支付成功后会调用这个接口把 订单传交易平台
        /// </summary>
        /// <param name="outOrderId"></param>
        public override void getOrderData(string outOrderId){
            AndroidBridge.Instance.CallFun("getOrderData",outOrderId);
        }
        /// <summary>
        /// 获取商品数据 页面显示时 获取商品信息
        /// </summary>
        public override void getProductData(){
            AndroidBridge.Instance.CallFun("getProdouctData");
        }
        //--------------------------------------------------兑换码部分重寻单开始
        /// <summary>
        /// 补单
        /// </summary>
        public override void getLostOrderData(){
            AndroidBridge.Instance.CallFun("getLostOrderData");
        }
        public override void updateOrderState(string orderList){
#if UNITY_EDITOR
            Debug.Log($"androd updateOrderState orderList  ={orderList}");
#endif
            AndroidBridge.Instance.CallFun("updateOrderState",orderList);
        }
        //--------------------------------------------------兑换码部分重寻单结束
        /// <summary>
        /// 兑换码部分兑换码h5页面链接
        /// </summary>
        /// <param name="actJson">兑换码活动json</param>
        public override void openNewIntegralActivity(string actJson){
            AndroidBridge.Instance.CallFun("openNewIntegralActivity",actJson);
        }


        /// <summary>
        /// 打开问卷页面
        /// </summary>
        /// <param name="winId">打开网页</param>
        public override void openQuestionH5(string winId){
            AndroidBridge.Instance.CallFun("openQuestionH5",winId);
        }
        /// <summary>
        /// 获取问卷网页设置信息
        /// </summary>
        public override void getQuestionWinConfig(){
            AndroidBridge.Instance.CallFun("getQuestionWinConfig");
        }
        /// <summary>
        /// 获取问卷网页资源是否加载完成
        /// </summary>
        /// <returns>0 默认开始 1加载中 2加载失败 3加载完成</returns>
        public override int getQuestionResState(){
            return AndroidBridge.Instance.CallFun<int>("getQuestionResState");
        }
        /// <summary>
        /// 获取下载的问卷网页更新版本
        /// </summary>
        public override void getVerForNet(){
            AndroidBridge.Instance.CallFun("getVerForNet");
        }
        /// <summary>
        /// 打开问卷页面
        /// </summary>
        /// <param name="winId"></param>
        public override void openSurveyH5(string winId){
           AndroidBridge.Instance.CallFun("openSurveyH5",winId);
        }
        /// <summary>
        /// 获取问卷网页设置信息
        /// </summary>
        public override void getSurveyWinConfig(){
            AndroidBridge.Instance.CallFun("getSurveyWinConfig");
        }
        /// <summary>
        /// 获取问卷网页资源是否加载完成
        /// </summary>
        /// <returns>0 默认开始 1加载中 2加载失败 3加载完成</returns>
        public override int getSurveyResState(){
            return AndroidBridge.Instance.CallFun<int>("getSurveyResState");
        }
        /// <summary>
        /// 获取下载的问卷网页更新版本
        /// </summary>
        public override void getSurveyVerForNet(){
            AndroidBridge.Instance.CallFun("getSurveyVerForNet");
        }

        public override string getBuyChannel(){
            return AndroidBridge.Instance.CallFun<string>("getBuyChannel");
        }
        public override string getBuyUserId(){
            return AndroidBridge.Instance.CallFun<string>("getBuyUserId");
        }

        public override void getOrderDataV3(string outOrderId){
            AndroidBridge.Instance.CallFun("getOrderDataV3",outOrderId);
        }
        public override void getProductDataV3(){
            AndroidBridge.Instance.CallFun("getProdouctDataV3");
        }
        public override void getLostOrderDataV3(){
            AndroidBridge.Instance.CallFun("getLostOrderDataV3");
        }
        public override void updateOrderStateV3(string orderList){
#if UNITY_EDITOR
            Debug.Log($"androd updateOrderState orderList  ={orderList}");
#endif
            AndroidBridge.Instance.CallFun("updateOrderStateV3",orderList);
        }

        public override void openNewIntegralActivityV3(string actJson){
            AndroidBridge.Instance.CallFun("openNewIntegralActivityV3",actJson);
        }
		
        public override string getAssetsFileData(string fileName){
            return AndroidBridge.Instance.CallFun<string>("getAssetsFileData",fileName);
        }

        public override string getUpdateInfo(){
            return AndroidBridge.Instance.CallFun<string>("getUpdateInfo");
        }
        public override string getConfigVigameValue(string key){
            return AndroidBridge.Instance.CallFun<string>("getConfigVigameValue",key);
        }

        public override void setNodeInfo(string nodeInfo){
            AndroidBridge.Instance.CallFun("setNodeInfo",nodeInfo);
        }
        
        public override string getSignMd5(){
            return AndroidBridge.Instance.CallFun<string>("getSignMd5");
        }

        public override string getOpenGLVersion(){
            
            return AndroidBridge.Instance.CallFun<string>("getOpenGLVersion");
        }
        #endregion
    }
}
#else
namespace Obdatec{
    class CoreAndroid : CoreBase{

    }
}

#endif
