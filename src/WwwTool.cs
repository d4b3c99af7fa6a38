/*
 * Holds the advert list shared with SDKTool and loads advert pictures into UI images. Both setters
 * take the entry at showIndex, wrapping to 0 at the list length, and download its icon or pic4
 * address. The icon setter also records the entry's id and package.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.IO;

public class WwwTool : MonoBehaviour
{
    public string SDKUrl;
    public UrlModel UrlModel;
    public int showIndex;

    public string android_package;
    public string advertId;

    public static WwwTool Instance;
    protected void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public void SetAdvertIcon(Image img)
    {
        var urlDatas = this.UrlModel.data;
        // The list must hold at least one entry, since index 0 is read after wrapping; StartWww
        // calls this only when Count is above 0.
        if (showIndex >= urlDatas.Count)
            showIndex = 0;
        UrlData urlData = urlDatas[showIndex];
        this.advertId = urlData.id;
        this.android_package = urlData.android_package;
        var path = urlData.icon;
        StartCoroutine(LoadImage(img, path));
    }
    public void SetAdvertImg(Image img)
    {
        var urlDatas = this.UrlModel.data;
        if (showIndex >= urlDatas.Count)
            showIndex = 0;
        UrlData urlData = urlDatas[showIndex];
        var path = urlData.pic4;
        StartCoroutine(LoadImage(img, path));
    }
    IEnumerator LoadImage(Image img, string path)
    {
        WWW www = new WWW(path);
        yield return www;
        // On a failed download the image keeps its current sprite.
        if (www.error != null)
        {
            www.Dispose();
            yield break;
        }
        // The texture is read before Dispose, and the sprite spans the whole texture with a
        // centered pivot.
        Texture2D texture = www.texture;
        www.Dispose();
        img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }
}
