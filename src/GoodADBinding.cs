/*
 * Static wrappers that pass the current Android activity to a native Java controller class, with
 * one wrapper for each ad display mode. Each call creates new Java class handles, reads the
 * player's currentActivity static field, and calls a static native method that returns nothing.
 */
using UnityEngine;

public class GoodADBinding
{
    public static void BindShowGoodAd() {
        Debug.Log("BindShowGoodAd_Android");
        AndroidJavaClass jc = new AndroidJavaClass("jp.co.bribser.goodadcontroller.GoodAdController");
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The activity is read again on every call instead of being cached, so each wrapper passes
        // the activity that is current at that moment.
        AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>(
            "currentActivity");
        jc.CallStatic("showGoodAd", activity); // 戻り値なし
    }
    // フルスクリーンのみ表示
    public static void BindShowGoodAdForFullScreenOnly() {
        Debug.Log("BindShowGoodAdForFullScreenOnly_Android");
        AndroidJavaClass jc = new AndroidJavaClass("jp.co.bribser.goodadcontroller.GoodAdController");
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>(
            "currentActivity");
        jc.CallStatic("showGoodAdForFullScreenOnly", activity); // 戻り値なし
    }

    // ダイアログのみ表示
    public static void BindShowGoodAdForDialogOnly() {
        Debug.Log("BindShowGoodAdForDialogOnly_Android");
        AndroidJavaClass jc = new AndroidJavaClass("jp.co.bribser.goodadcontroller.GoodAdController");
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>(
            "currentActivity");
        jc.CallStatic("showGoodAdForDialogOnly", activity); // 戻り値なし

    }
}
