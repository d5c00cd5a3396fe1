/*
 * Wraps Unity's JNI helpers so game code can call Java methods by name. OnSingletonInit looks up a
 * bridge class, trying a second class name if the first is absent, and fetches the current
 * activity. The CallFun overloads prefer a static method on the bridge class and fall back to an
 * instance method on the activity. The CallActivityFun overloads always target the activity.
 */
using System;
using UnityEngine;
using Obdatec.Extend;

namespace Obdatec{
    public class AndroidBridge : Singleton<AndroidBridge> {

        private AndroidJavaObject curActivity;
        private AndroidJavaClass androidBridgeClass;


        /// <summary>
        /// 初始化 相关
        /// </summary>
        public override void OnSingletonInit() {
            // A missing class is only logged. That leaves androidBridgeClass null, so later
            // CallFun calls go to the activity instead.
            try {
                androidBridgeClass = new AndroidJavaClass("com.jalnolia.game.AndroidBridge");
            }
            catch (Exception e) {
                Debug.LogWarning("AndroidBridge:OnsingletonInit can't find 'com.jalnolia.game.AndroidBridge'");
            }
            if (androidBridgeClass == null) {
                try {
                    androidBridgeClass = new AndroidJavaClass("androidx.appcompat.app.nat.vm.AB");
                }
                catch (Exception e) {
                    Debug.LogWarning("AndroidBridge:OnsingletonInit can't find 'androidx.appcompat.app.nat.vm.AB'");
                }
            }

            AndroidJavaClass ajo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            curActivity = ajo.GetStatic<AndroidJavaObject>("currentActivity");
            // Throwing here aborts initialization, so once this method has returned normally
            // curActivity is non-null and CallFun can use it without a check.
            if (curActivity == null) {
                throw new System.Exception("AndroidManger curActivity is null !");
            }
        }

        /// <summary>
        /// Whether the bridge class or the activity is used is settled at init; it depends only on
        /// whether a bridge class was found.
        /// </summary>
        internal void CallFun(string funName)  {
            if (androidBridgeClass != null) {
                androidBridgeClass.CallStatic(funName);
            } else {
                curActivity.Call(funName);
            }
        }

        public void CallActivityFun(string funName) {
            if (curActivity != null) {
                curActivity.Call(funName);
            }
        }

        /// <summary>
        /// 有参无返回值
        /// </summary>
        /// <param name="funName"></param>
        internal void CallFun(string funName, params object[] args)  {
            if (androidBridgeClass != null) {
                androidBridgeClass.CallStatic(funName, args);
            } else {
                curActivity.Call(funName, args);
            }
        }

        public void CallActivityFun(string funName, params object[] args) {
            if (curActivity != null) {
                curActivity.Call(funName, args);
            }
        }

        /// <summary>
        /// 有参带返回值
        /// </summary>
        /// <typeparam name="ReturnType"></typeparam>
        /// <param name="funName"></param>
        /// <returns></returns>
        public ReturnType CallFun<ReturnType>(string funName, params object[] args) {
            if (androidBridgeClass != null) {
                return androidBridgeClass.CallStatic<ReturnType>(funName, args);
            } else {
                return curActivity.Call<ReturnType>(funName, args);
            }
        }

        /// <summary>
        /// With no activity this returns default(ReturnType): false for bool, 0 for int, null for
        /// string.
        /// </summary>
        public ReturnType CallActivityFun<ReturnType>(string funName, params object[] args) {
            if (curActivity != null) {
                return curActivity.Call<ReturnType>(funName, args);
            }
            return default(ReturnType);
        }
    }
}
