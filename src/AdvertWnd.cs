/*
 * Shows an advert image with a close button. WwwTool supplies the image and the URL list. A click
 * on the image sends the id and Android package of entry WwwTool.Instance.showIndex to SDKTool,
 * then closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class AdvertWnd : BaseWnd
{
    public void Initialize()
    {
        UnityAction action = new UnityAction(() =>
        {
            Singleton<WindowManager>.instance.Close<AdvertWnd>();
        });

        var closeBtn = _transform.Find("CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(action);

        var sprImg = _transform.Find("AdvertImg").GetComponent<Image>();
        Debug.LogError("aaa");
        // The list is captured once, but showIndex is read only when the image is clicked.
        UrlModel urlModel = WwwTool.Instance.UrlModel;
        Debug.LogError("bbb");
        WwwTool.Instance.SetAdvertImg(sprImg);

        
        sprImg.GetComponent<Button>().onClick.AddListener(() =>
        {
            Debug.LogError("ccc");
            SDKTool.Instance.SDKAction(SDKActionType.OpenURLAdvert, urlModel.data[WwwTool.Instance.showIndex].id, urlModel.data[WwwTool.Instance.showIndex].android_package);
            Singleton<WindowManager>.instance.Close<AdvertWnd>();
        });

    }
}
