/*
 * Asks the platform layer to play an advert. On Android it calls the current activity's static
 * WacthAD method and releases the Java handles, while the iOS path only logs.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class WatchAD : MonoBehaviour
{
    public static WatchAD instance;
    [DllImport("__Internal")]
    static extern void WatchAd();
    //ios任务完成回调
    [DllImport("__Internal")]
    static extern string WatchIosCallBack(string message="");

    public delegate string CallBack(string isTrue);
    void Start()
    {
        // Assigned in Start, so instance is unset before this component's first frame.
        instance = this; 

    }
    public void AndroidWatchAd()
    {
        Debug.Log("打印广告日志");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("WacthAD");
        jo.Dispose();
        jc.Dispose();
    }
    public void WatchIosAD()
    {
        Debug.Log("IOS播放广告");
    }

    public string WatchIosCallBackT()
    {
        return null;
    }

}
