/*
 * Implements CoreBase without the Android bridge, answering locally instead of calling into Java.
 * Most calls return immediately, and queries give fixed values such as true, 0, empty strings, a
 * fixed channel name and a fixed update-info JSON. Asset lookups do real work by reading files
 * from StreamingAssets, and getConfigVigameValue builds on that to read entries from
 * ConfigVigame.xml.
 */
using System.IO;
using System.Xml;
using UnityEngine;

namespace Obdatec{
    class CorePc: CoreBase{
        public CorePc() : base() {
        }
        public override void init() {
        }
        public override bool GetIsHarmonyOs() {
            return false;
        }
        public override string GetAppName() {
            return Application.productName;
        }


        /// <summary>
        /// Reports the config result straight back through CoreManager with "0", synchronously,
        /// before this call returns.
        /// </summary>
        public override void InitGameConfig(int version){
            CoreManager.Instance.GetGameConfigCallBack("0");
        }
        /// <summary>
        /// Every key yields "2", whatever was passed.
        /// </summary>
        public override string GetConfigValue(string key) {
            return "2";
        }
        public override void GetIntegralData(){
            
        }
        public override void ReportIntegral(string json){
            
        }
        public override void OpenIntegralActivity() {
            
        }
        public override void wordFilterUpdate(){
            
        }
        /// <summary>
        /// Returns the sentence unchanged; no filtering takes place.
        /// </summary>
        public override string wordFilter(string sentence){
            return sentence;
        }
        public override void setSceneName(string name){
            
        }
        public override bool isRedeemEnable(){
            return true;
        }
        public override void getOrderData(string outOrderId){
            
        }
        public override void getProductData(){
            
        }
        public override void getLostOrderData(){
            
        }
        public override void updateOrderState(string orderList){
            
        }
        public override void openNewIntegralActivity(string actJson){
            
        }
        public override void openQuestionH5(string winId){
            
        }
        public override void getQuestionWinConfig(){
            
        }
        public override int getQuestionResState(){
            return 0;
        }
        public override void getVerForNet(){
            
        }
        public override void openSurveyH5(string winId){
            
        }
        public override void getSurveyWinConfig(){
            
        }
        public override int getSurveyResState(){
            return 0;
        }
        public override void getSurveyVerForNet(){
            
        }
        public override string getBuyChannel(){
            return "";
        }
        public override string getBuyUserId(){
            return "";
        }
        public override void getOrderDataV3(string outOrderId){
            
        }
        public override void getProductDataV3(){
            
        }
        public override void getLostOrderDataV3(){
            
        }
        public override void updateOrderStateV3(string orderList){
            
        }
        public override void openNewIntegralActivityV3(string actJson){
            
        }


        public override string GetChannel(){
            return "oppo";
        }

        /// <summary>
        /// The path is StreamingAssets plus '/' plus fileName, so "ConfigVigame.xml" becomes
        /// &lt;streamingAssetsPath&gt;/ConfigVigame.xml. A missing file gives "" rather than an
        /// exception.
        /// </summary>
        public override string getAssetsFileData(string fileName){
            var path = Application.streamingAssetsPath + "/" + fileName;
            if(File.Exists(path)){
                return File.ReadAllText(path);
            }
           return "";
        }

        public override string getUpdateInfo(){
            // resultCode is "-1", and version and downurl are empty. The string is logged before
            // it is returned.
            var value = "{\"server\":\"update.example\",\"progressType\":\"0\",\"flag\":\"0\",\"downurl\":\"\",\"domain\":\"update.example\",\"resultCode\":\"-1\",\"notifyIcon\":\"2131230816\",\"version\":\"\",\"tips\":\"更新出现异常,或者包名不存在!\"}";
            Debug.Log("ApkUpdate pc info = " + value);
            return value;
        }
        public override string getConfigVigameValue(string key)
        {   
            // An empty or missing file gives "" here, so parsing is skipped and the method falls
            // through to return "".
            string content = this.getAssetsFileData("ConfigVigame.xml");
            if (content.Length > 0) {
                XmlDocument xmlDoc = new XmlDocument();
                // With both resolvers null, any DTD or external entity the file refers to is not
                // fetched.
                xmlDoc.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                // The loop below casts every child of the root to XmlElement, so a comment node
                // there would throw; ignoring comments leaves only elements to cast.
                settings.IgnoreComments = true;//忽略文档里面的注释
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(new StringReader(content), settings))
                {
                    xmlDoc.Load(reader);
                    // Only direct children of the root ConfigVigame element are scanned, and the
                    // first whose tag equals key wins. For example, <appid>42</appid> with key
                    // "appid" gives "42". Nested elements and attributes are not searched.
                    foreach (XmlElement child in xmlDoc.SelectSingleNode("ConfigVigame").ChildNodes)
                    {
                        if (child.Name == key) {
                            return child.InnerText;
                        }
                    }
                }
            }
            return "";
        }

        public override void setNodeInfo(string nodeInfo){
            
        }

        public override string getSignMd5(){
            return "";
        }

    }
}
