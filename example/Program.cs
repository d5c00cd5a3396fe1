/*
 * Builds a small Unity-like host, loads the Java side's answers, creates a scene and then drives
 * the Obdatec managers through config, ads, payment and the exit panel, printing each result. The
 * Java side answers calls from the table filled here. Native replies are sent by hand with
 * SendMessage to a manager's GameObject, found by its name.
 */
using System;
using System.IO;
using Obdatec;
using UnityEngine;

/// <summary>
/// Plays the host in a few lines: the Unity engine and the phone's Java side. No argument runs the
/// Android path, "editor" the Pc backends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Only an exact "editor" as the first argument picks the editor path; any other argument,
        // or none, runs Android.
        bool editor = args.Length > 0 && args[0] == "editor";
        string dir = AppContext.BaseDirectory;
        Application.platform = editor ? RuntimePlatform.LinuxEditor : RuntimePlatform.Android;
        Application.productName = "Obdatec Example";
        Application.streamingAssetsPath = dir + "StreamingAssets";
        // What the Java side answers: answers.txt, and the apk's assets for getAssetsFileData.
        foreach (string line in File.ReadAllLines(dir + "answers.txt"))
        {
            // The limit of 2 keeps any later '=' in the value: "a=b=c" gives key "a" and value
            // "b=c". Every line needs at least one '='.
            string[] pair = line.Split('=', 2);
            JavaSide.Answers[pair[0]] = pair[1];
        }
        // Set after the loop, so it replaces any getAssetsFileData line in answers.txt.
        JavaSide.Answers["getAssetsFileData"] = File.ReadAllText(dir + "StreamingAssets/GameConfig.xml");

        // The scene: a 1080x1920 root canvas with a hidden exit panel, an ad button and a native ad slot.
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1080f, 1920f);
        GameObject exitPanel = new GameObject("ExitPanel", typeof(ExitPanel));
        exitPanel.transform.SetParent(canvas.transform);
        exitPanel.SetActive(false);
        GameObject adButton = new GameObject("AdButton", typeof(Ad));
        adButton.transform.SetParent(canvas.transform);
        RectTransform slot = new GameObject("NativeAdSlot", typeof(RectTransform)).GetComponent<RectTransform>();
        slot.SetParent(canvas.transform);
        slot.anchorMin = slot.anchorMax = slot.pivot = Vector2.zero;
        slot.anchoredPosition = new Vector2(50f, 700f);
        slot.sizeDelta = new Vector2(200f, 100f);

        CoreManager.Instance.init();
        ADManager.Instance.init();
        PayManager.Instance.init();
        SocialManager.Instance.init();
        CashManager.Instance.init();
        NetCashManager.Instance.init();
        PvpManager.Instance.init();
        InviteManager.Instance.init();
        HbGroupManager.Instance.init();
        TjManager.Instance.init();

        CoreManager core = CoreManager.Instance;
        Console.WriteLine("> app " + core.GetAppName() + ", channel " + core.GetChannel() + ", net " + core.GetNetState());
        Console.WriteLine("> welcome: " + core.getGameConfigXmlByKey("welcome"));
        Console.WriteLine("> vigame update: " + core.getConfigVigameValue("update"));

        // The native ad waits until the ad network has one ready.
        ADManager.Instance.OpenYsAdWhenReady(slot, "yuans");
        // With no isAdReady answer yet, the Java side returns false for a bool. After the answer
        // is set to "true", Convert.ChangeType turns it into true, so the second tick can resume a
        // waiting coroutine.
        Engine.Tick(1f);
        JavaSide.Answers["isAdReady"] = "true";
        Engine.Tick(1f);

        ADManager.Instance.OpenAd("reward", (result, param) => Console.WriteLine("> reward ad: " + result + " " + param));
        if (!editor)
        {
            // Sent only on Android, where the Java side would send this reply.
            GameObject.Find("ADManager").SendMessage("VideoCallBack", "reward#true#35#sid1#agent#video#trade1");
        }
        adButton.GetComponent<Ad>().onBannerClick();

        // On Android, an orderPay call gets an immediate PayCheckCallBack marked Payfail.
        PayManager.Instance.OrderPay(1, "gem", (status, payId, userData) => Console.WriteLine("> pay " + payId + ": " + status + " " + userData));

        PayManager.Instance.ShowExitPanel();
        Console.WriteLine("> exit panel shown: " + exitPanel.activeSelf);
        exitPanel.GetComponent<ExitPanel>().CancleClick();
        Console.WriteLine("> exit panel after Cancel: " + exitPanel.activeSelf);
        // Registered before SureClick so that a quit it triggers is printed.
        Application.quitting += () => Console.WriteLine("> quit");
        exitPanel.GetComponent<ExitPanel>().SureClick();

        // Only calls on the bridge class or the activity are counted; HashMap puts are not.
        Console.WriteLine("> Java side calls: " + JavaSide.Calls.Count);
    }
}
