/*
 * Forwards most calls to a platform backend held in mInterface: CoreAndroid on Android and CorePc
 * on every other platform, chosen in init, which must run before any forwarding member. Requests
 * that answer later register a callback first, then ask the backend. The reply comes back as one
 * string through a matching public reply method (GetIntegralDataCallBack, GetQuestionDataCallBack,
 * GetSurveyDataCallBack, CDKeyCallBack, GetGameConfigCallBack, ApkUpdateCallBack). That method
 * splits the string on '#' and calls the waiting callback. Callbacks sit either in single slots,
 * where a new one replaces the old, or in per-action FIFO queues, where several requests waiting
 * on the same action are answered in the order they were made.
 */
using System.Collections;

namespace Obdatec
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using LitJson;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.SceneManagement;
    using Obdatec.Extend;

    /// <summary>
    /// 通用方法
    /// </summary>
    public class CoreManager : MonoSingleton<CoreManager, CoreBase>, SingletonInterface<CoreManager> {
        /// <summary>
        /// Single-slot callbacks, one per reply kind. Setting one replaces any earlier one, so if
        /// two requests of a kind are waiting, only the later caller is answered.
        /// </summary>
        private IntegralReportCallback getIntegralReportCallFun;
        private MobliePointsCallback getMobliePointsCallFun;
        private IntegralCallback getIntegralCallFun;
        private GameConfigCallback getGameConfigCallFun;
        private IntegralOutOrderIdCallback integralOutOrderIdCallFun;
        /// <summary>
        /// The order list from the latest type-1 integral reply. ReportIntegralAll reads it to
        /// build its report, and the type-2 reply hands its ordertList back to the caller.
        /// </summary>
        Order order;
        /// <summary>
        /// Cleared by CDKeyCallBack before it calls it, so each UseCDKey call is answered at most
        /// once.
        /// </summary>
        private Action<CDKeyState, string, string> cdKeyCallFun;
        ApkUpdateCallback apkUpdateCallback;


        public void init() {
            // Runs only once. Later calls keep the existing backend and do not call
            // init on it again.
            if (mInterface == null) {
                // Runtime platform alone decides the backend, so the editor and desktop builds get
                // CorePc even when the build target is Android.
                mInterface = Application.platform == RuntimePlatform.Android ? new CoreAndroid() : new CorePc();
                mInterface.init();
            }
        }

        /// <summary>
        /// The previous CDKey callback is overwritten here. If two redeems are in flight, the first
        /// caller never hears back, and the reply is parsed by CDKeyCallBack.
        /// </summary>
        public void UseCDKey(string dhm, System.Action<CDKeyState, string, string> callFun)
        {
            cdKeyCallFun = callFun;
            mInterface.UseCDKey(dhm);
        }

        /// <summary>
        /// 检查兑换码功能是否可用
        /// </summary>
        /// <returns></returns>
        public bool CDKeyIsSupport()
        {
            // Like most members below, this only passes the call through to the backend. CoreBase
            // returns false here, so a backend that doesn't override it reports redeem codes as
            // unsupported.
            return mInterface.CDKeyIsSupport();
        }

        /// <summary>
        /// 打开活动主页H5（新活动中心方式）
        /// </summary>
        public void OpenActivityPage()
        {
            mInterface.OpenActivityPage();
        }

        /// <summary>
        /// 打开新活动公告（新活动中心方式）
        /// </summary>
        public void OpenActivityNotice()
        {
            mInterface.OpenActivityNotice();
        }

        /// <summary>
        /// 厂商调起原生应用商店的榜单（主要用于热门上升类型游戏）
        /// </summary>
        public void OpenRank()
        {
            mInterface.OpenRank();
        }

        /// <summary>
        /// 打开应用内部用户协议
        /// </summary>
        public void OpenUserAgreement()
        {
            mInterface.OpenUserAgreement();
        }

        /// <summary>
        /// 打开应用内部隐私政策
        /// </summary>
        public void OpenPrivacyPolicy()
        {
            mInterface.OpenPrivacyPolicy();
        }

        /// <summary>
        /// 打开应用内部web用户协议
        /// </summary>
        public void OpenUserAgreementByWeb()
        {
            mInterface.OpenUserAgreementByWeb();
        }

        /// <summary>
        /// 打开应用内部无公司的web用户协议
        /// </summary>
        public void OpenUserAgreementNoCompany()
        {
            mInterface.OpenUserAgreementNoCompany();
        }

        /// <summary>
        /// 帮助与反馈
        /// </summary>
        public void OpenFeedback()
        {
            mInterface.OpenFeedback();
        }

        public void OpenMarketPlus(string url, string param)
        {
            mInterface.OpenMarketPlus(url, param);
        }

        /// <summary>
        /// 提交排行榜数据
        /// </summary>
        /// <param name="userId">用户ID,唯一性，用于帮助查询或重名检测</param>
        /// <param name="level">关卡</param>
        /// <param name="score">分数</param>
        /// <param name="usedCoins">所用游戏币</param>
        /// <param name="leftCoins">剩余游戏币</param>
        public void SumbitRankData(string userId, int level, int score, int usedCoins, int leftCoins)
        {
            mInterface.SumbitRankData(userId, level, score, usedCoins, leftCoins);
        }

        /// <summary>
        /// 设置游戏名称
        /// 目前用于获取积分时，积分领取按钮文字
        /// </summary>
        /// <param name="gameName"></param>
        public void SetGameName(string gameName)
        {
            mInterface.SetGameName(gameName);
        }

        /// <summary>
        /// apk包中的label
        /// </summary>
        /// <returns></returns>
        public string GetAppName()
        {
            return mInterface.GetAppName();
        }

        /// <summary>
        /// 获取当前渠道配置-buildconfig
        /// </summary>
        /// <returns></returns>
        public string GetChannel()
        {
            return mInterface.GetChannel();
        }

        /// <summary>
        /// 获取当前项目配置-project.xml
        /// </summary>
        /// <returns></returns>
        public string GetPrjid()
        {
            return mInterface.GetPrjid();
        }

        /// <summary>
        /// 获取当前应用Id
        /// </summary>
        /// <returns></returns>
        public string GetAppid()
        {
            return mInterface.GetAppid();
        }

        /// <summary>
        /// 返回序列号（与手机IMSAI、IMEI+MEID无强制条件需要授权读手机状态权限）
        /// </summary>
        /// <returns></returns>
        public string GetLsn()
        {
            return mInterface.GetLsn();
        }

        /// <summary>
        /// 返回手机唯一标识（通过IMEI+MEID获取）
        /// </summary>
        /// <returns></returns>
        public string GetUuid()
        {
            return mInterface.GetUuid();
        }

        /// <summary>
        /// 返回手机的IMSI（Android Q +不再可用）
        /// </summary>
        /// <returns></returns>
        public string GetImsi()
        {
            return mInterface.GetImsi();
        }

        /// <summary>
        /// 返回手机的IMEI+MEID（Android Q +不再可用）
        /// </summary>
        /// <returns></returns>
        public string GetImei()
        {
            return mInterface.GetImei();
        }

        /// <summary>
        /// 匿名设备标识符（OAID）
        /// </summary>
        /// <returns></returns>
        public string GetOaid()
        {
            return mInterface.GetOaid();
        }

        /// <summary>
        /// Android Id
        /// </summary>
        /// <returns></returns>
        public string GetAndroidId()
        {
            return mInterface.GetAndroidId();
        }

        /// <summary>
        /// 获取项目中AAppkey.xml的AAKEY
        /// </summary>
        /// <returns></returns>
        public string GetAppkey()
        {
            return mInterface.GetAppkey();
        }

        /// <summary>
        /// 获取网络类型
        ///     -1		没有网络
        ///     1		蜂窝网络(2G,3G,4G)
        ///     2		wifi网络
        ///     3		网线连接网络
        /// </summary>
        /// <returns></returns>
        public int GetNetState()
        {
            // CoreBase returns -1 (no network) unless the backend overrides it, so treat -1 as
            // "unknown or offline".
            return mInterface.GetNetState();
        }

        /// <summary>
        /// 获取应用签名是否在合作渠道（如360加固）授权通道内
        /// </summary>
        /// <returns></returns>
        public void CheckSignature(UnityAction successCall, UnityAction failCall)
        {
            // Unlike its neighbours, this skips mInterface. It runs Signature.CheckSignature as a
            // coroutine on this MonoBehaviour and logs a start event now, then a success or fail
            // event just before the matching action runs. The result therefore comes on a later
            // frame, and it stops coming if this object is deactivated or destroyed first.
            TjManager.Instance.TJCustomEvent("dn_checksign_start");
            StartCoroutine(Signature.CheckSignature(delegate
            {
                TjManager.Instance.TJCustomEvent("dn_checksign_succ");
                successCall();
            }, delegate
            {
                TjManager.Instance.TJCustomEvent("dn_checksign_fail");
                failCall();
            }));
        }

        /// <summary>
        /// 获取包名
        /// </summary>
        /// <returns></returns>
        public string GetPackageName()
        {
            return mInterface.GetPackageName();
        }

        /// <summary>
        /// 获取版本名
        /// </summary>
        /// <returns></returns>
        public string GetVerName()
        {
            return mInterface.GetVerName();
        }

        /// <summary>
        /// 获取当前审核开关
        /// </summary>
        /// <returns></returns>
        public bool GetAuditSwitch()
        {
            // CoreBase answers true, so a backend without its own value leaves the audit switch
            // on.
            return mInterface.GetAuditSwitch();
        }

        /// <summary>
        /// 根据key获取val
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetCustomSwitch(string key)
        {
            return mInterface.GetCustomSwitch(key);
        }

        /// <summary>
        /// 打开外部浏览器
        /// </summary>
        /// <param name="url"></param>
        public void OpenUrl(string url)
        {
            mInterface.OpenUrl(url);
        }

        /// <summary>
        /// 打开内部浏览器
        /// </summary>
        /// <param name="url"></param>
        public void OpenInnerUrl(string url)
        {
            mInterface.OpenInnerUrl(url);
        }

        /// <summary>
        /// 打开内部浏览器（用户协议页面）
        /// </summary>
        /// <param name="url"></param>
        public void OpenDialogWeb(string url, string title)
        {
            mInterface.OpenDialogWeb(url, title);
        }

        /// <summary>
        /// 打开活动专用页面
        /// </summary>
        /// <param name="url"></param>
        /// <param name="title"></param>
        public void OpenActivityWeb(string url, string title)
        {
            mInterface.OpenActivityWeb(url, title);
        }

        /// <summary>
        /// 通知推送
        /// </summary>
        /// <param name="id">推送Id</param>
        /// <param name="body">推送文案</param>
        /// <param name="fireDate">时间戳</param>
        /// <param name="unitInterval">推送间隔，0表示不重复推送</param>
        /// <param name="userinfo">附带扩展信息</param>
        public void NotifyNotification(int id, string body, long fireDate, int unitInterval, Dictionary<string, string> userinfo)
        {
            mInterface.NotifyNotification(id, body, fireDate, unitInterval, userinfo);
        }

        /// <summary>
        /// 撤销单个推送通知
        /// </summary>
        /// <param name="id"></param>
        public void CancleNotification(int id)
        {
            mInterface.CancleNotification(id);
        }

        /// <summary>
        /// 撤销所有推送通知
        /// </summary>
        public void CancleNotificationAll()
        {
            mInterface.CancleNotificationAll();
        }
        /// <summary>
        /// 判断一键加桌功能是否可用
        /// </summary>
        /// <returns>返回是否可用</returns>
        public bool Fastmark()
        {
            return mInterface.Fastmark();
        }

        public void JumpComment()
        {
            mInterface.JumpComment();
        }

        /// <summary>
        /// 获取红包开关
        /// </summary>
        /// <returns></returns>
        public string GetRedPacketSwitch()
        {
            // Shorthand for GetCustomSwitch with the key "redpacket", so it returns whatever
            // string the backend maps to that key ("" in CoreBase).
            return GetCustomSwitch("redpacket");
        }


        /// <summary>
        /// 退出登录
        /// </summary>
        public void CloseAccount()
        {
            mInterface.CloseAccount();
        }

        /// <summary>
        /// 初始化远程结果
        /// </summary>
        public void InitGameConfig(int version)
        {
            mInterface.InitGameConfig(version);
        }

        /// <summary>
        /// 读远程配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetConfigValue(string key)
        {
            return mInterface.GetConfigValue(key);
        }

        /// <summary>
        /// 远程配置回传
        /// </summary>
        /// <param name="callFun"></param>
        //  获取远程配置委托
        public void SetOnNewConfigFectched(GameConfigCallback callFun) {
            // Replaces any earlier config callback, and GetGameConfigCallBack clears it after one
            // reply.
            getGameConfigCallFun = callFun;
        }
        // 获取远程配置回调
        public void GetGameConfigCallBack(string result) {
            // Only the exact string "0" counts as success. Any other reply, including an empty
            // string, reaches the callback as false.
            bool success = false;
            if (result.Equals("0")) {
                success = true;
            }
            // The callback is single-use, set through SetOnNewConfigFectched; a reply with none set
            // is dropped. It is cleared before it runs, so one set inside it is kept.
            GameConfigCallback callFun = getGameConfigCallFun;
            getGameConfigCallFun = null;
            callFun?.Invoke(success);
        }

        /// <summary>
        /// 积分数据初始化
        /// </summary>
        /// <param name="callFun"></param>
        public void GetIntegralData(MobliePointsCallback callFun) {
            // The reply arrives as type 1 in GetIntegralDataCallBack, which also stores the parsed
            // list in order before calling callFun.
            SetMobliePointsCallback(callFun);
            mInterface.GetIntegralData();
        }

        /// <summary>
        /// 积分上报
        /// </summary>
        /// <param name="json"></param>
        public void ReportIntegral(string json)
        {
            mInterface.ReportIntegral(json);
        }

        /// <summary>
        /// 唤起积分活动
        /// </summary>
        /// <param name="callFun"></param>
        public void OpenIntegralActivity(IntegralCallback callFun)
        {
            SetIntegralCallback(callFun);
            mInterface.OpenIntegralActivity();
        }

        /// <summary>
        /// 积分上报委托
        /// </summary>
        /// <param name="callFun"></param>
        public void ReportIntegralAll(IntegralReportCallback callFun)
        {
            // Builds a JSON array that marks every known order with status "2". For example,
            // orders A and B give [{"orderId":"A","status":"2"},{"orderId":"B","status":"2"}], and
            // the reply comes back as type 2 in GetIntegralDataCallBack.
            string json = "[";
            // If no type-1 reply has filled order yet, nothing is sent and callFun is not
            // registered, so it never runs.
            if (order != null) {
                foreach (OrdertListItem item in order.ordertList) {
                    json += "{\"orderId\":\"" + item.orderId + "\",\"status\":\"2\"},";
                }
                // Drops the trailing comma left by the loop. With an empty order list nothing is
                // removed and the report is "[]".
                if (json.EndsWith(",")) {
                    json = json.Substring(0, json.Length - 1);
                }
                json += "]";
                Debug.Log("Integral Report = " + json);
                SetIntegralReportCallback(callFun);
                ReportIntegral(json);
            }
        }

        /// <summary>
        /// 积分上报回调
        /// </summary>
        /// <param name="callFun"></param>
        public void SetIntegralReportCallback(IntegralReportCallback callFun)
        {
            getIntegralReportCallFun = callFun;
        }

        /// <summary>
        /// 获取未发放积分回调
        /// </summary>
        /// <param name="callFun"></param>
        public void SetMobliePointsCallback(MobliePointsCallback callFun)
        {
            getMobliePointsCallFun = callFun;
        }

        /// <summary>
        /// 积分界面回调
        /// </summary>
        /// <param name="callFun"></param>
        public void SetIntegralCallback(IntegralCallback callFun)
        {
            getIntegralCallFun = callFun;
        }

        /// <summary>
        /// 积分数据初始化回调
        /// </summary>
        /// <param name="result"></param>

        public void GetIntegralDataCallBack(string result)
        {
            // Replies have the form "type#info". The split stops at two parts, so any '#' inside
            // info stays in it: "3#a#b" gives type "3" and info "a#b".
            string[] valStr = result.Split(new char[1] { '#' }, 2);
            string callType = valStr[0];
            string info = valStr[1];
            Debug.Log("Integral callType = " + callType);
            Debug.Log("Integral info = " + info);
            int type = -1;
            // A non-numeric type is dropped, and no callback is called or cleared.
            if (!int.TryParse(callType, out type)) {
                return;
            }
            switch (type)
            {
                case 0:
                    // Reply from the integral activity page. Empty info is ignored and leaves the
                    // callback registered; otherwise the slot is cleared before the call, so the
                    // callback may register a new one.
                    if (info.Length > 0 && getIntegralCallFun != null)
                    {
                        IntegralCallback callFun = getIntegralCallFun;
                        getIntegralCallFun = null;
                        callFun(info);
                    }
                    break;
                case 1:
                    if (info.Length > 0 && getMobliePointsCallFun != null)
                    {
                        // Each type-1 reply replaces the stored order list, so a later
                        // ReportIntegralAll reports only the orders from the newest reply.
                        order = JsonMapper.ToObject<Order>(info);

                        MobliePointsCallback callFun = getMobliePointsCallFun;
                        getMobliePointsCallFun = null;
                        callFun(order.ordertList);

                    }
                    break;
				case 2:
					// Report result. The slot is cleared before ret is parsed, so a non-numeric
					// ret uses up the callback without calling it. A numeric ret such as "0" gives
					// callFun(0, msg, stored order list).
					if (info.Length > 0 && getIntegralReportCallFun != null)
					{
						ReportInfo report = JsonMapper.ToObject<ReportInfo>(info);
						IntegralReportCallback callFun = getIntegralReportCallFun;
						getIntegralReportCallFun = null;
                        int retCode = -1;
                        if (int.TryParse(report.ret, out retCode))
                        {
							callFun(retCode, report.msg, order.ordertList);
                        }
					}
					break;
                // Types 3 to 6 belong to the queued integral 2.0/3.0 requests. Each reply takes
                // the oldest callback waiting for that type: two getProductData calls followed by
                // a reply "3#x" answer the first caller.
                default:
                    string action = type + "";
                    if (dicFunc.ContainsKey(action))
                    {
                        IntegralV2Callback cb = dicFunc[action].Dequeue();
                        // A null registered through SetIntegralV2Callback still holds a place in
                        // the queue. Its reply is used up here without a call.
                        if (cb == null)
                        {
                            break;
                        }
                        cb(info);
                    }
                    break;

            }
        }

        /// <summary>
        /// Queues keyed by the reply type as a string: "3" product data, "4" order data, "5" lost
        /// orders, "6" order-state update. The V2 and V3 requests use the same keys, so their
        /// replies share one queue in call order.
        /// </summary>
        Dictionary<string, Queue<IntegralV2Callback>> dicFunc = new Dictionary<string, Queue<IntegralV2Callback>>();

        /// <summary>
        /// 获取场景名称
        /// </summary>
        public void GetSceneNameCallBack()
        {
            // Reads the scene active at call time and pushes its name to the backend.
            Scene scene = SceneManager.GetActiveScene();
            mInterface.setSceneName(scene.name);
            Debug.Log("scene name = " + scene.name);
        }

        /// <summary>
        /// 动态词库更新
        /// </summary>
        public void wordFilterUpdate()
        {
            mInterface.wordFilterUpdate();
        }

        /// <summary>
        /// 词汇过滤
        /// </summary>
        /// <param name="sentence"></param>
        /// <returns></returns>
        public string wordFilter(string sentence)
        {
            return mInterface.wordFilter(sentence);
        }

        /// <summary>
        /// 查询当前登陆账号是否建立了兑换行为
        /// </summary>
        /// <returns></returns>
        public bool isRedeemEnable()
        {
            return mInterface.isRedeemEnable();
        }

        // 积分2.0
        /// <summary>
        /// 积分数据初始化-回调
        /// </summary>
        /// <param name="action"></param>
        /// <param name="callFun"></param>
        public void SetIntegralV2Callback(string action, IntegralV2Callback callFun)
        {
            // The queue for an action is created on its first registration and kept afterwards. A
            // null callback is still enqueued, so it uses up one matching reply.
            if (!dicFunc.ContainsKey(action))
            {
                dicFunc[action] = new Queue<IntegralV2Callback>();
            }
            dicFunc[action].Enqueue(callFun);
        }

        public void getOrderData(string outOrderId, IntegralV2Callback callFun)
        {
            // 4 + "" is the string "4", the type number the reply will carry (see dicFunc).
            SetIntegralV2Callback(4 + "", callFun);
            mInterface.getOrderData(outOrderId);
        }
        public void getProductData(IntegralV2Callback callFun)
        {
            SetIntegralV2Callback(3 + "", callFun);
            mInterface.getProductData();
        }
        public void getLostOrderData(IntegralV2Callback callFun)
        {
            SetIntegralV2Callback(5 + "", callFun);
            mInterface.getLostOrderData();
        }
        public void updateOrderState(string orderList, IntegralV2Callback callFun)
        {
            SetIntegralV2Callback(6 + "", callFun);
            mInterface.updateOrderState(orderList);
        }
        /// <summary>
        /// No callback is registered, so any reply for this call reaches only what the backend
        /// itself does.
        /// </summary>
        public void openNewIntegralActivity(string actJson)
        {
            mInterface.openNewIntegralActivity(actJson);
        }

        /// <summary>
        /// 积分界面回调
        /// </summary>
        /// <param name="callFun"></param>
        public void SetIntegralOutOrderIdCallback(IntegralOutOrderIdCallback callFun)
        {
            // Unlike the other slots, this one is never cleared by its reply method. It fires on
            // every non-empty order id until it is replaced.
            integralOutOrderIdCallFun = callFun;
        }
        public void IntegralOutOrderIdCallBack(string outOrderId)
        {
            // An empty order id is ignored, and so is a reply when no callback has been set.
            if (outOrderId.Length > 0 && integralOutOrderIdCallFun != null)
            {
                integralOutOrderIdCallFun(outOrderId);
            }
        }

        public bool GetIsHarmonyOs()
        {
            return mInterface.GetIsHarmonyOs();
        }

        public string GetBuyChannel()
        {
            return mInterface.getBuyChannel();
        }

        public string GetBuyUserId()
        {
            return mInterface.getBuyUserId();
        }


        // 问卷调查 qd_jxd1 2022年3月15日
        #region qd_jxd1问卷调查
        public delegate void QuestionCallback(bool isSuc, string info);
        /// <summary>
        /// Question-survey callbacks queued per action name: "close" for the H5 page,
        /// "queryPopList" for the popup config, "downComplete" for the update trigger.
        /// </summary>
        private Dictionary<string, Queue<QuestionCallback>> dicQuestionFunc = new Dictionary<string, Queue<QuestionCallback>>();


        /// <summary>
        /// 打开问卷调查活动专用页面
        /// </summary>
        /// <param name="winId"></param>
        /// <param name="func"></param>
        public void openQuestionH5(string winId, QuestionCallback func)
        {
            SetQuestionCallBack("close", func);
            mInterface.openQuestionH5(winId);
        }

        public void getQuestionWinConfig(QuestionCallback func)
        {
            SetQuestionCallBack("queryPopList", func);
            mInterface.getQuestionWinConfig();
        }

        /// <summary>
        /// 获取资产自更新的状态
        /// </summary>
        /// <returns>0:从初始化到请求网络,1:请求到下载,2:下载完成,3:进入下一次循环</returns>
        public SurveyResState getQuestionResState()
        {
            // The cast doesn't check the range, so a backend value outside 0 to 3 becomes an
            // unnamed SurveyResState value.
            return (SurveyResState)mInterface.getQuestionResState();
        }

        /// <summary>
        /// 触发更新
        /// </summary>
        public void getVerForNet(QuestionCallback func = null)
        {
            // With the default null, a null is still enqueued, so the next "downComplete" reply is
            // used up without a call.
            SetQuestionCallBack("downComplete", func);
            mInterface.getVerForNet();
        }

        /// <summary>
        /// 问卷调查-回调
        /// </summary>
        /// <param name="action"></param>
        /// <param name="callFun"></param>
        public void SetQuestionCallBack(string action, QuestionCallback callFun)
        {
            if (!dicQuestionFunc.ContainsKey(action))
            {
                dicQuestionFunc[action] = new Queue<QuestionCallback>();
            }
            dicQuestionFunc[action].Enqueue(callFun);
        }

        public void GetQuestionDataCallBack(string result)
        {
            Debug.Log("Question = " + result);
            // Same "action#info" format as the integral replies: "close#1" gives action "close"
            // and info "1".
            string[] valStr = result.Split(new char[1] { '#' }, 2);
            string action = valStr[0];
            string info = valStr[1];
            bool isSuc = false;
            if (dicQuestionFunc.ContainsKey(action))
            {
                // For "close", only info equal to "0" is a failure, and any other text, even
                // empty, counts as success.
                if (action == "close")
                {
                    if (info == "0")
                    {
                        isSuc = false;
                    }
                    else
                    {
                        isSuc = true;
                    }
                }
                else
                {
                    // For the other actions, success needs more than one character of info:
                    // "queryPopList#0" is false, "queryPopList#[...]" is true.
                    if (info.Length > 1)
                    {
                        isSuc = true;
                    }
                }
                // Answers the oldest waiting caller for this action, skipping a null one. Replies
                // for an action that has never been registered are dropped.
                dicQuestionFunc[action].Dequeue()?.Invoke(isSuc, info);
            }
        }
        #endregion

        #region cdkey
        /// <summary>
        /// Parses "msg#state#result" into at most three parts, so result may itself contain '#'.
        /// For example, "ok#1#a#b" gives msg "ok", state (CDKeyState)1 and result "a#b".
        /// </summary>
        public void CDKeyCallBack(string param)
        {
            if (cdKeyCallFun == null)
            {
                // With no UseCDKey caller waiting, the reply is dropped before it is parsed.
                return;
            }
            var vs = param.Split(new char[] { '#' }, 3);
            string msg = vs[0];
            CDKeyState state = (CDKeyState)Convert.ToInt32(vs[1]);
            string result = vs[2];
            Action<CDKeyState, string, string> callFun = cdKeyCallFun;
            cdKeyCallFun = null;
            callFun(state, msg, result);
        }
        #endregion


        // 问卷调查 qd_jxd2 2023年12月13日
        #region qd_jxd2问卷调查
        public delegate void SurveyCallback(bool isSuc, string info);
        /// <summary>
        /// Kept apart from dicQuestionFunc although it uses the same action names, so survey
        /// replies never answer question callbacks and the reverse.
        /// </summary>
        private Dictionary<string, Queue<SurveyCallback>> dicSurveyFunc = new Dictionary<string, Queue<SurveyCallback>>();

        /// <summary>
        /// 打开问卷调查活动专用页面
        /// </summary>
        /// <param name="winId"></param>
        /// <param name="func"></param>
        public void openSurveyH5(string winId, SurveyCallback func)
        {
            SetSurveyCallBack("close", func);
            mInterface.openSurveyH5(winId);
        }

        public void getSurveyWinConfig(SurveyCallback func)
        {
            SetSurveyCallBack("queryPopList", func);
            mInterface.getSurveyWinConfig();
        }

        /// <summary>
        /// 获取资产自更新的状态
        /// </summary>
        /// <returns>0:从初始化到请求网络,1:请求到下载,2:下载完成,3:进入下一次循环</returns>
        public SurveyResState getSurveyResState()
        {
            return (SurveyResState)mInterface.getSurveyResState();
        }

        /// <summary>
        /// 触发更新
        /// </summary>
        public void getSurveyVerForNet(SurveyCallback func = null)
        {
            SetSurveyCallBack("downComplete", func);
            mInterface.getSurveyVerForNet();
        }

        /// <summary>
        /// 问卷调查-回调
        /// </summary>
        /// <param name="action"></param>
        /// <param name="callFun"></param>
        public void SetSurveyCallBack(string action, SurveyCallback callFun)
        {
            if (!dicSurveyFunc.ContainsKey(action))
            {
                dicSurveyFunc[action] = new Queue<SurveyCallback>();
            }
            dicSurveyFunc[action].Enqueue(callFun);
        }

        /// <summary>
        /// Handles replies the same way as GetQuestionDataCallBack, with the same success rules for
        /// "close" and the other actions, but against the survey queues.
        /// </summary>
        public void GetSurveyDataCallBack(string result)
        {
            Debug.Log("Survey = " + result);
            string[] valStr = result.Split(new char[1] { '#' }, 2);
            string action = valStr[0];
            string info = valStr[1];
            bool isSuc = false;
            if (dicSurveyFunc.ContainsKey(action))
            {
                if (action == "close")
                {
                    if (info == "0")
                    {
                        isSuc = false;
                    }
                    else
                    {
                        isSuc = true;
                    }
                }
                else
                {
                    if (info.Length > 1)
                    {
                        isSuc = true;
                    }
                }
                dicSurveyFunc[action].Dequeue()?.Invoke(isSuc, info);
            }
        }
        #endregion

        // 积分3.0
        /// <summary>
        /// 积分订单数据查询
        /// </summary>
        /// <param name="outOrderId"></param>
        /// <param name="callFun"></param>
        public void getOrderDataV3(string outOrderId, IntegralV2Callback callFun)
        {
            // Uses the same "4" key as getOrderData, so V2 and V3 order queries share one queue
            // and are answered strictly in call order.
            SetIntegralV2Callback(4 + "", callFun);
            mInterface.getOrderDataV3(outOrderId);
        }
        public void getProductDataV3(IntegralV2Callback callFun)
        {
            SetIntegralV2Callback(3 + "", callFun);
            mInterface.getProductDataV3();
        }
        public void getLostOrderDataV3(IntegralV2Callback callFun)
        {
            SetIntegralV2Callback(5 + "", callFun);
            mInterface.getLostOrderDataV3();
        }
        public void updateOrderStateV3(string orderList, IntegralV2Callback callFun)
        {
            SetIntegralV2Callback(6 + "", callFun);
            mInterface.updateOrderStateV3(orderList);
        }
        public void openNewIntegralActivityV3(string actJson)
        {
            mInterface.openNewIntegralActivityV3(actJson);
        }


        /// <summary>
        /// 读取游戏资源文件,txt/xml
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string getAssetsFileData(string fileName)
        {
            return mInterface.getAssetsFileData(fileName);
        }


        /// <summary>
        /// Looks up a per-channel value in the GameConfig.xml asset. It finds the child of root
        /// named after the current channel and returns the text of that child's first element named
        /// key. For example, with channel "abc" and
        /// &lt;root&gt;&lt;abc&gt;&lt;foo&gt;1&lt;/foo&gt;&lt;/abc&gt;&lt;/root&gt;, key "foo"
        /// gives "1". An empty file or no match gives "".
        /// </summary>
        public string getGameConfigXmlByKey(string key)
        {
            string xml = getAssetsFileData("GameConfig.xml");
            if (xml.Length > 0)
            {
                XmlDocument document = new XmlDocument();
                // With no resolver, external DTDs and entities in the asset are not fetched while
                // it is parsed.
                document.XmlResolver = null;
                document.LoadXml(xml);
                foreach (XmlElement element in document.SelectSingleNode("root").ChildNodes)
                {
                    string channel = GetChannel();
                    if (element.Name == channel)
                    {
                        foreach (XmlElement child in element.ChildNodes)
                        {
                            if (key == child.Name)
                            {
                                return child.InnerText;
                            }
                        }
                    }
                }
                return "";
            }
            else
            {
                return "";
            }
        }


        // 执行apk自更新流程

        /// <summary>
        /// 资产自更新（apk）信息回调
        /// </summary>
        /// <param name="callFun"></param>
        public void SetApkUpdateInfoCallBack(ApkUpdateCallback callFun)
        {
            apkUpdateCallback = callFun;
        }

        public void ApkUpdateCallBack(string info)
        {
            Debug.Log("CoreManager ApkUpdateCallBack info = " + info);
            // A null reply becomes a default UpdateInfo. Otherwise JsonUtility fills the fields of
            // UpdateInfo whose names match the JSON keys.
            UpdateInfo updateInfo = info==null?new UpdateInfo(): JsonUtility.FromJson<UpdateInfo>(info);
            // Single-use: cleared before each reply runs, so it must be registered again (inside
            // it too) before the next update check.
            ApkUpdateCallback callFun = apkUpdateCallback;
            apkUpdateCallback = null;
            callFun?.Invoke(updateInfo);
        }

        /// <summary>
        /// 获取Apk更新的信息
        /// </summary>
        /// <returns></returns>
        public UpdateInfo GetUpdateInfo()
        {
            string info = mInterface.getUpdateInfo();
            Debug.Log("ApkUpdate coremanager info = " + info);

            // Uses the same null rule as ApkUpdateCallBack, but reads the backend's current info
            // at once instead of waiting for a reply.
            UpdateInfo updateInfo= info==null?new UpdateInfo(): JsonUtility.FromJson<UpdateInfo>(info);
            Debug.Log("ApkUpdate UpdateInfo info = "+ updateInfo.GetServer());
            return updateInfo;
        }

        /// <summary>
        /// 资产自更新的vigame开关
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string getConfigVigameValue(string key)
        {
            return mInterface.getConfigVigameValue(key);
        }

        public string getSignMd5()
        {
            return mInterface.getSignMd5();
        }

        public string getOpenGLVersion()
        {
            return mInterface.getOpenGLVersion();
        }

        /// <summary>
        /// Callback types for the replies above. IntegralV2Callback is used by both the 2.0 and 3.0
        /// integral requests.
        /// </summary>
        public delegate void ApkUpdateCallback(UpdateInfo updateInfo);
        public delegate void GameConfigCallback(bool result);
        public delegate void IntegralCallback(string result);
        public delegate void IntegralOutOrderIdCallback(string result);
        public delegate void IntegralReportCallback(int code, string msg, List<OrdertListItem> ordertList);
        public delegate void IntegralV2Callback(string result);
        public delegate void MobliePointsCallback(List<OrdertListItem> ordertList);
    }
}
