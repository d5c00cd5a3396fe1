/*
 * Holds an update check result in JSON form. The string fields carry the reply, and the helpers
 * turn the flag text into an UpdateFlags value and hide the version and download URL when no
 * update is flagged. ToString writes the fields back out as JSON.
 */
using System;
using UnityEngine;

namespace Obdatec
{
    [Serializable]
    public class UpdateInfo // 请求结果，json格式
    {
        public string server = "";	   // M 服务器（格式：serverNum_p[pNum]，例：1_p2）
        public string progressType = "";	   //U 进度类型，默认百分比（0：默认百分比 1：M）
        public string flag = "";	   // U 1强制2可选

        public enum UpdateFlags
        {
            None = 0,
            Force = 1,
            Optional = 2,
        }

        public UpdateFlags UpdateFlag
        {
            get
            {
                // Only "1" and "2" are recognised; any other text, including an empty string or
                // "01", reads as None.
                switch (flag)
                {
                    case "2":
                        return UpdateFlags.Optional;
                    case "1":
                        return UpdateFlags.Force;
                    default:
                        return UpdateFlags.None;
                }
            }
        }

        public string downurl = "";	  //M APP下载地址

        public string domain = "";  // M 给app用来发请求，根域名
        public string resultCode = "";	 // M 用0和1区分成功和失败
        public string notifyIcon = "";   // U 通知栏显示的图标
        public string version = "";      // U 版本号
        public string tips = "";	  // U 提示信息

        public string GetServer() { return server; }

        public string GetProgressType() { return progressType; }

        //是否可以更新
        public bool CanUpdate
        {
            // All three conditions must hold: flag "1" with a version but a blank downurl still
            // gives false.
            get { return (UpdateFlag != UpdateFlags.None) && !string.IsNullOrWhiteSpace(version) && !string.IsNullOrWhiteSpace(downurl); }
        }

        public string GetDownurl()
        {
            // With no flag, this returns an empty string even if downurl is filled, and GetVersion
            // does the same for version.
            if (UpdateFlag == UpdateFlags.None)
            {
                return "";
            }
            else
            {
                return downurl;
            
            }
        }
        public string GetDomain() { return domain; }
        public string GetResultCode() { return resultCode; }
        public string GetNotifyIcon() { return notifyIcon; }
        public string GetVersion()
        {
            if (UpdateFlag == UpdateFlags.None)
            {
                return "";
            }
            else
            {
                return version;
            }
        }
        public string GetTips() { return tips; }

        public override string ToString()
        {
            // JsonUtility writes serialisable fields only, so the computed UpdateFlag and
            // CanUpdate do not appear in the output.
            return JsonUtility.ToJson(this);
        }
    }
}
