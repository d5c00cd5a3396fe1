namespace Obdatec
{
    using System.Collections.Generic;

    
    /// <summary>
    /// This is the fallback for every native call. Queries return empty text, false, 0 or -1, and
    /// actions do nothing, so on a platform without an override no callback reply ever arrives.
    /// </summary>
    public abstract class CoreBase {
        public virtual void init() {
            
        }
        
        /// <summary>
        /// dhm is passed on unchanged; any reply comes back through CoreManager.CDKeyCallBack.
        /// </summary>
        public virtual void UseCDKey(string dhm) {}
        /// <summary>
        /// 检查兑换码功能是否可用
        /// </summary>
        /// <returns></returns>
        public virtual bool CDKeyIsSupport()
        {
            // Reports the redeem code feature as unavailable unless a platform overrides it.
            return false;
        }

        /// <summary>
        /// 打开活动主页H5（新活动中心方式）
        /// </summary>
        public virtual void OpenActivityPage()
        {
            
        }
        /// <summary>
        /// 打开新活动公告（新活动中心方式）
        /// </summary>
        public virtual void OpenActivityNotice()
        {
        }

        /// <summary>
        /// 厂商调起原生应用商店的榜单（主要用于热门上升类型游戏）
        /// </summary>
        public virtual void OpenRank()
        {
        }

        /// <summary>
        /// 打开应用内部用户协议
        /// </summary>
        public virtual void OpenUserAgreement()
        {
            
        }

        /// <summary>
        /// 打开应用内部隐私政策
        /// </summary>
        public virtual void OpenPrivacyPolicy()
        {
            
        }

        /// <summary>
        /// 打开应用内部用户协议
        /// </summary>
        public virtual void OpenUserAgreementByWeb()
        {
            
        }

        /// <summary>
        /// 打开应用内部无公司的用户协议
        /// </summary>
        public virtual void OpenUserAgreementNoCompany()
        {
            
        }

        /// <summary>
        /// 帮助与反馈
        /// </summary>
        public virtual void OpenFeedback()
        {
            
        }

        public virtual void OpenMarketPlus(string url, string param)
        {

        }

        /// <summary>
        /// 提交排行榜数据
        /// </summary>
        /// <param name="userId">用户ID,唯一性，用于帮助查询或重名检测</param>
        /// <param name="level">关卡</param>
        /// <param name="score">分数</param>
        /// <param name="usedCoins">所用游戏币</param>
        /// <param name="leftCoins">剩余游戏币</param>
        public virtual void SumbitRankData(string userId, int level, int score, int usedCoins, int leftCoins)
        {
        }

        /// <summary>
        /// 设置游戏名称
        /// 目前用于获取积分时，积分领取按钮文字
        /// </summary>
        /// <param name="gameName"></param>
        public virtual void SetGameName(string gameName)
        {
            
        }

        /// <summary>
        /// apk包中的label
        /// </summary>
        /// <returns></returns>
        public virtual string GetAppName()
        {
            return "";
        }

        /// <summary>
        /// 获取当前渠道配置-buildconfig
        /// </summary>
        /// <returns></returns>
        public virtual string GetChannel()
        {
            // An empty channel matches no element in GameConfig.xml, since an XML element name
            // cannot be empty.
            return "";
        }
        /// <summary>
        /// 获取当前项目配置-project.xml
        /// </summary>
        /// <returns></returns>
        public virtual string GetPrjid()
        {
            return "";
        }
        /// <summary>
        /// 获取当前应用Id
        /// </summary>
        /// <returns></returns>
        public virtual string GetAppid()
        {
            return "";
        }

        /// <summary>
        /// 返回序列号（与手机IMSAI、IMEI+MEID无强制条件需要授权读手机状态权限）
        /// </summary>
        /// <returns></returns>
        public virtual string GetLsn()
        {
            return "";
        }

        /// <summary>
        /// 返回手机唯一标识（通过IMEI+MEID获取）
        /// </summary>
        /// <returns></returns>
        public virtual string GetUuid()
        {
            return "";
        }
        /// <summary>
        /// 返回手机的IMSI（Android Q +不再可用）
        /// </summary>
        /// <returns></returns>
        public virtual string GetImsi()
        {
            return "";
        }
        /// <summary>
        /// 返回手机的IMEI+MEID（Android Q +不再可用）
        /// </summary>
        /// <returns></returns>
        public virtual string GetImei()
        {
            return "";
        }
        // GetOaid
        public virtual string GetOaid()
        {
            return "";
        }
        /// <summary>
        /// Android Id
        /// </summary>
        /// <returns></returns>
        public virtual string GetAndroidId()
        {
            return "";
        }



        /// <summary>
        /// 获取项目中AAppkey.xml的AAKEY
        /// </summary>
        /// <returns></returns>
        public virtual string GetAppkey()
        {
            return "";
        }

        /// <summary>
        /// 获取网络类型
        /// -1		没有网络
        /// 1		蜂窝网络(2G,3G,4G)
        /// 2		wifi网络
        /// 3		网线连接网络
        /// </summary>
        /// <returns></returns>
        public virtual int GetNetState()
        {
            // -1 is the code for no network, so without an override the game sees itself as
            // offline.
            return -1;
        }

        /// <summary>
        /// 获取应用签名是否在合作渠道（如360加固）授权通道内
        /// </summary>
        /// <returns></returns>
        public virtual string GetSignature()
        {
            return "";
        }

        /// <summary>
        /// 获取包名
        /// </summary>
        /// <returns></returns>
        public virtual string GetPackageName()
        {
            return "";
        }

        /// <summary>
        /// 获取版本名
        /// </summary>
        /// <returns></returns>
        public virtual string GetVerName()
        {
            return "";
        }

        /// <summary>
        /// 获取当前审核开关
        /// </summary>
        /// <returns></returns>
        public virtual bool GetAuditSwitch()
        {
            // Without an override the audit switch reads as on.
            return true;
        }

        /// <summary>
        /// 根据key获取val
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual string GetCustomSwitch(string key)
        {
            return "";
        }

        public virtual bool GetIsHarmonyOs()
        {
            return false;
        }
        /// <summary>
        /// 打开外部浏览器
        /// </summary>
        /// <param name="url"></param>
        public virtual void OpenUrl(string url)
        {
            
        }

        /// <summary>
        /// 打开内部浏览器
        /// </summary>
        /// <param name="url"></param>
        public virtual void OpenInnerUrl(string url)
        {
            
        }
        
        /// <summary>
        /// 打开内部浏览器（用户协议页面）
        /// </summary>
        /// <param name="url"></param>
        public virtual void OpenDialogWeb(string url,string title)
        {
            
        }
        
        /// <summary>
        /// 打开活动专用页面
        /// </summary>
        /// <param name="url"></param>
        /// <param name="title"></param>
        public virtual void OpenActivityWeb(string url,string title)
        {
            
        }

        /// <summary>
        /// 通知推送
        /// </summary>
        /// <param name="id">推送Id</param>
        /// <param name="body">推送文案</param>
        /// <param name="fireDate">时间戳</param>
        /// <param name="unitInterval">推送间隔，0表示不重复推送</param>
        /// <param name="userinfo">附带扩展信息</param>
        public virtual void NotifyNotification(int id, string body, long fireDate, int unitInterval, Dictionary<string, string> userinfo)
        {
            
        }

        /// <summary>
        /// 撤销单个推送通知
        /// </summary>
        /// <param name="id"></param>
        public virtual void CancleNotification(int id)
        {
            
        }

        /// <summary>
        /// 撤销所有推送通知
        /// </summary>
        public virtual void CancleNotificationAll()
        {
            
        }

        /// <summary>
        /// 判断一键加桌功能是否可用
        /// </summary>
        /// <returns>返回是否可用</returns>
        public virtual bool Fastmark()
        {
            return false;
        }

        public virtual void JumpComment()
        {
            
        }

       
        
        /// <summary>
        /// 退出登录
        /// </summary>
        public virtual void CloseAccount()
        {
        }

        /// <summary>
        /// 初始化远程结果
        /// </summary>
        public virtual void InitGameConfig(int version)
        {
        }

        /// <summary>
        /// 读远程配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual string GetConfigValue(string key)
        {
            return "";
        }

        /// <summary>
        /// Does nothing by default, so a callback stored by CoreManager.GetIntegralData waits with
        /// no reply.
        /// </summary>
        public virtual void GetIntegralData()
        {
            
        }

        public virtual void ReportIntegral(string json)
        {
            
        }

        public virtual void OpenIntegralActivity()
        {
            
        }

        public virtual void wordFilterUpdate()
        {
            
        }

        public virtual string wordFilter(string sentence)
        {
            // Returns "" rather than the input, so without an override a filtered sentence comes
            // back empty.
            return "";
        }

        public virtual void setSceneName(string name)
        {
            
        }
        /// <summary>
        /// 查询当前登陆账号是否建立了兑换行为
        /// </summary>
        /// <returns></returns>
        public virtual bool isRedeemEnable()
        {
            // Without an override redeeming is reported as enabled, unlike CDKeyIsSupport, which
            // defaults to false.
            return true;
        }

        //积分2.0
        public virtual void getOrderData(string outOrderId)
        {

        }
        public virtual void getProductData()
        {

        }
        public virtual void getLostOrderData()
        {

        }
        public virtual void updateOrderState(string orderList)
        {

        }
        public virtual void openNewIntegralActivity(string actJson)
        {

        }

        // 资产自更新（问卷调查）qd_jxd1
        /// <summary>
        /// 打开问卷调查活动专用页面
        /// </summary>
        /// <param name="winId"></param>
        public virtual void openQuestionH5(string winId)
        {
        }
        /// <summary>
        /// 获取问卷调查页面弹窗配置
        /// </summary>
        public virtual void getQuestionWinConfig()
        {
        }
        /// <summary>
        /// 获取资产自更新的状态
        /// </summary>
        /// <returns>0:从初始化到请求网络,1:请求到下载,2:下载完成,3:进入下一次循环</returns>
        public virtual int getQuestionResState()
        {
            // 0 is the first state, from initialisation to the network request, so the update flow
            // looks as if it never advances.
            return 0;
        }
        /// <summary>
        /// 触发更新
        /// </summary>
        public virtual void getVerForNet()
        {
        }

        // 资产自更新（问卷调查）qd_jxd2
        /// <summary>
        /// 打开问卷调查活动专用页面
        /// </summary>
        /// <param name="winId"></param>
        public virtual void openSurveyH5(string winId)
        {
        }
        /// <summary>
        /// 获取问卷调查页面弹窗配置
        /// </summary>
        public virtual void getSurveyWinConfig()
        {
        }
        /// <summary>
        /// 获取资产自更新的状态
        /// </summary>
        /// <returns>0:从初始化到请求网络,1:请求到下载,2:下载完成,3:进入下一次循环</returns>
        public virtual int getSurveyResState()
        {
            return 0;
        }
        /// <summary>
        /// 触发更新
        /// </summary>
        public virtual void getSurveyVerForNet()
        {
        }

        public virtual string getBuyChannel(){
            return "";
        }

        public virtual string getBuyUserId(){
            return "";
        }

        

        //积分3.0
        public virtual void getOrderDataV3(string outOrderId)
        {

        }
        public virtual void getProductDataV3()
        {

        }
        public virtual void getLostOrderDataV3()
        {

        }
        public virtual void updateOrderStateV3(string orderList)
        {

        }
        public virtual void openNewIntegralActivityV3(string actJson)
        {

        }


        /// <summary>
        /// 读取游戏资源文件,txt/xml
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public virtual string getAssetsFileData(string fileName)
        {
            // An empty result makes getGameConfigXmlByKey return "" without parsing.
            return "";
        }


        public virtual string getUpdateInfo()
        {
            // The default is "", not null, so callers that test only for null still pass it to
            // JSON parsing.
            return "";
        }

        public virtual string getConfigVigameValue(string key) {
            return "";
        }


        public virtual void setNodeInfo(string nodeInfo) {

        }

        public virtual string getSignMd5() {
            return "";
        }

        public virtual string getOpenGLVersion()
        {
            return "";
        }
    }
}
