/*
 * Bridges the game to a native Android layer for adverts. Each outgoing request is a JsonModel
 * serialized to JSON and passed to the current activity's static UnityCallBack, and replies come
 * back as JSON strings into SDKCallBack. Five seconds after Awake the advert address is requested.
 * The reply's Code is appended as a query string to a fixed base address, and the JSON found there
 * is downloaded, filtered to openwx entries and stored on WwwTool.Instance.UrlModel. StartWww
 * later reads that model to show or hide a shaking advert icon, and OpenURLAdvert advances
 * WwwTool's showIndex so the next icon comes from the next entry.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SDKTool : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and the object survives scene loads, so other scripts reach the same instance
    /// through this field.
    /// </summary>
    public static SDKTool Instance;
    /// <summary>
    /// AndroidLoadingOver sends its message only while this is zero, so it sends at most once per
    /// instance.
    /// </summary>
    int loadingIndex;

    [DllImport("__Internal")]
    static private extern void UnityCallBack(string jsonData);

    public void StartWww(Image advertIcon)
    {
        StartCoroutine(Www(advertIcon));
    }
    IEnumerator Www(Image advertIcon)
    {
        // The one-second wait gives the advert download time to finish. If UrlModel is still unset
        // or holds no entries, the icon is hidden instead.
        yield return new WaitForSeconds(1f);
        if (WwwTool.Instance.UrlModel!= null)
           {
            if (WwwTool.Instance.UrlModel.data != null)
               {
                if (WwwTool.Instance.UrlModel.data.Count > 0)
                   {
                    advertIcon.gameObject.SetActive(true);
                    // A loop count of -1 repeats the one-second shake indefinitely.
                    advertIcon.transform.DOShakePosition(1, .5f, 10, 90, false, true).SetLoops(-1);
                    WwwTool.Instance.SetAdvertIcon(advertIcon);
                   }
                   else
                   {
                    advertIcon.gameObject.SetActive(false);
                   }
               }
               else
               {
                advertIcon.gameObject.SetActive(false);
               }
            
        }
        else
        {
            advertIcon.gameObject.SetActive(false);
        }
    }
    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Debug.LogError("11111111");
        // Deferred five seconds before the first advert address request is sent.
        TimerManager.instance.Invoke(5f, () => { SDKAction(SDKActionType.GetAdvertURL); }, false);
    }
    /// <summary>
    /// advertId and android_package are read only by the OpenURLAdvert case, and Banner always asks
    /// to open the banner.
    /// </summary>
    public void SDKAction(SDKActionType sDKActionType, string advertId = "", string android_package = "")
    {
        switch (sDKActionType)
        {
            case SDKActionType.GetAdvertURL:
                GetAdvertURL();
                break;
            case SDKActionType.OpenURLAdvert:
                Debug.LogError("ddd");
                OpenURLAdvert(advertId, android_package);
                break;
            case SDKActionType.Banner:
                AndroidIsOpenBanner(true);
                break;
            default: break;
        }
    }
    void AdvertAction()
    {
        AndroidAdvert();
    }
    void PayAction()
    {
    }

    void LoadingOverAction()
    {
        AndroidLoadingOver();
    }
    void AwardOverAction()
    {}
    void IsOpenBanner(bool boo)
    {
        AndroidIsOpenBanner(boo);
    }
    //调用广告URL接口
    public void GetAdvertURL()
    {
        Debug.LogError("2222222222222");
        // Gets the running Android activity, whose static UnityCallBack receives every request
        // built in this class.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        jsonModel.TypeID = (int)TypeID.SDK;
        jsonModel.Data = new JsonData();
        jsonModel.Data.FucId = (int)FucIDType.GetAdvertURL;
        // OnResponse treats the Code of a reply carrying this function id as the query string for
        // the advert address.
        jsonModel.Data.Code = "true";
        Debug.LogError("333333333");
        var str = JsonUtility.ToJson(jsonModel);
        Debug.LogError("4444444444");
        jo.CallStatic("UnityCallBack", str);
        Debug.LogError("55555555555");
    }
    //广告URL Android回调
    public void GetAdvertURLCallBack(string url)
    {
        Debug.LogError("666666");
        // The reply text is appended unchanged after the question mark, so it must already be in
        // query-string form.
        WwwTool.Instance.SDKUrl = $"http://ads.example/index.php/sdk/Advertise/DownEvent?" + $"{url}";
        Debug.LogError("777777");
        SetUrlModel(WwwTool.Instance.SDKUrl);
        Debug.LogError("88888888");

    }

    public void SetUrlModel(string url)
    {
        StartCoroutine(LoadJsonModel(url));
    }
    IEnumerator LoadJsonModel(string path)
    {
        WWW www = new WWW(path);

        yield return www;
    string linkText = www.text;
    www.Dispose();

        // On a null or empty reply the coroutine stops here, leaving any earlier UrlModel in
        // place.
        if (linkText == null || linkText == string.Empty)
           {
               Debug.LogError("访问加载url:【" + path + "】的时候;获取的是Null/空字符json");
               yield break;
           }
           else
           {
               Debug.LogError("访问加载url:【" + path + "】的时候;获取的json为:【" + linkText + "】");
               // JsonUtility fills fields by exact name, so the JSON key event never reaches
               // _event; the LitJson pass below copies it across.
               UrlModel urlData = JsonUtility.FromJson<UrlModel>(linkText);

               //做额外的事情
               LitJson.JsonData dataJson = LitJson.JsonMapper.ToObject(linkText);
               if (dataJson["data"] != null)
                   {
                       if (dataJson["data"].ToString() != string.Empty)
                           {
                               // Walking backwards means removing entry i shifts only entries
                               // already visited, so the typed list and the raw JSON keep matching
                               // indices for those still to come. With events openwx, other,
                               // openwx: i=2 is kept, i=1 is removed and i=0 is kept, leaving two
                               // entries.
                               for (int i = dataJson["data"].Count - 1; i >= 0; i--)
                                   {
                                       var jsonEvent=dataJson["data"][i]["event"].ToString();
                                       if (jsonEvent == "openwx")
                                       {
                                           urlData.data[i]._event = dataJson["data"][i]["event"].ToString();
                                       }
                                       else
                                       {
                                           urlData.data.Remove(urlData.data[i]);
                                       }
                                   }
                           }
                   }
               //将url模型赋值
               WwwTool.Instance.UrlModel = urlData;
           }
    }
    //打开链接
    public void OpenURLAdvert(string advertId, string android_package)
    {
        Debug.LogError($"advertId" + advertId + ">>>android_package" + android_package);
        Debug.LogError("eee");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        jsonModel.TypeID = (int)TypeID.SDK;
        jsonModel.Data = new JsonData();
        jsonModel.Data.FucId = (int)FucIDType.OpenURLAdvert;
        // Attach carries the advert id and Code carries the Android package name for this request.
        jsonModel.Data.Attach = advertId;
        jsonModel.Data.Code = android_package;

        var str = JsonUtility.ToJson(jsonModel);
        jo.CallStatic("UnityCallBack", str);
        Debug.LogError("fff");

        // The next SetAdvertIcon call shows the following entry, and WwwTool wraps the index to 0
        // once it passes the end of the list.
        WwwTool.Instance.showIndex++;
    }
    void AndroidAdvert()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        jsonModel.TypeID = (int)TypeID.SDK;
        jsonModel.Data = new JsonData();
        jsonModel.Data.FucId = (int)FucIDType.Advert;
        var str = JsonUtility.ToJson(jsonModel);
        jo.CallStatic("UnityCallBack", str);
    }
    void AndroidIsOpenBanner(bool boo)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        jsonModel.TypeID = (int)TypeID.SDK;
        jsonModel.Data = new JsonData();
        jsonModel.Data.FucId = (int)FucIDType.Banner;
        // bool.ToString yields "True" or "False", capitalized, so Code holds one of those strings.
        jsonModel.Data.Code = boo.ToString();
        var str = JsonUtility.ToJson(jsonModel);
        jo.CallStatic("UnityCallBack", str);
    }
    void AndroidLoadingOver()
    {
        if (loadingIndex > 0)
            return;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        // Unlike the other requests, this one is tagged TypeID.Ad rather than SDK.
        jsonModel.TypeID = (int)TypeID.Ad;
        jsonModel.Data = new JsonData();
        jsonModel.Data.FucId = (int)FucIDType.LoadingOver;
        jsonModel.Data.Code = "true" ;
        var str = JsonUtility.ToJson(jsonModel);
        jo.CallStatic("UnityCallBack", str);
        loadingIndex++;
    }

    /// <summary>
    /// The string must deserialize to a JsonModel with Data set, because OnResponse reads
    /// Data.FucId directly.
    /// </summary>
    public void SDKCallBack(string jsonData)
    {
        JsonModel jsonModel = JsonUtility.FromJson<JsonModel>(jsonData);
        OnResponse(jsonModel);
    }
    void OnResponse(JsonModel jsonModel)
    {
        // An OpenURLAdvert reply is accepted and ignored, and any id other than the two handled
        // here is only logged.
        FucIDType fucIDType = (FucIDType)jsonModel.Data.FucId;
        switch (fucIDType)
        {
            case FucIDType.GetAdvertURL:
                GetAdvertURLCallBack(jsonModel.Data.Code);
                break;
            case FucIDType.OpenURLAdvert:
                break;
            default: Debug.LogError($"没有对应【id:" + fucIDType + "】的响应方法"); break;
        }
    }
    public void IsCanPay(string boo = "true")
    {
    }
    public void IsPayOver(string boo = "false")
    {
    }
}
public enum SDKActionType
{
    GetAdvertURL,
    OpenURLAdvert,
    Banner,
}
public enum TypeID
{
    SDK = 1,
    Ad = 2,
}
public enum FucIDType
{
    /// <summary>
    /// Numbering starts at 1, so the members run 1 to 5 in order; these are the FucId values
    /// exchanged with the native side.
    /// </summary>
    GetAdvertURL = 1,
    OpenURLAdvert,
    Advert,
    Banner,
    LoadingOver,
}
[System.Serializable]
public class JsonModel
{
    public int TypeID; // 1--SDK 2--Ad
    public JsonData Data;
}
[System.Serializable]
public class JsonData
{
    public int FucId;
    public string GoodsId;
    public string OrderID;
    public int Amount;
    public string Name;
    public string Dec;
    public string Attach;
    public string Code;
}
[System.Serializable]
public class UrlModel
{
    public int code;
    public int show;
    public List<UrlData> data;
}
[System.Serializable]
public class UrlData
{

    public string id;
    public string type;
    /// <summary>
    /// Takes a leading underscore because event is a C# keyword, and LoadJsonModel fills it by hand
    /// from the JSON key event.
    /// </summary>
    public string _event;
    public string goal;
    public int verison;
    public string logo;
    public string icon;
    public string pic1;
    public string pic2;
    public string pic3;
    public string pic4;
    public string gold;
    public string zs;
    public string desc;
    public string probability;
    public string eventurl;
    public string android_package;
    public string ios_url;
}
