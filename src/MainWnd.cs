/*
 * Main menu, plus a click handler for starting play. Initialize reads the saved coins and
 * vibration flag, finds the menu and settings controls and sends each to a handler that mostly
 * plays a click and opens and initializes its window. Update syncs the music and vibration icons
 * from SaveManager every frame. Starting play, from the start button or from StartOnPointClick,
 * sets RollController.isStart, closes the menu and opens BattleWnd only when none is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// This follows the same start path as OnStartGameClick, but it fires on a click on any object that
/// carries this component.
/// </summary>
public class StartOnPointClick : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        RollController.instance.isStart = true;
        WindowManager.instance.Close<MainWnd>();
        // Get returns null when no BattleWnd is open; only then is one opened and initialized, so
        // repeated starts don't stack battle windows.
        if (WindowManager.instance.Get<BattleWnd>() == null)
            WindowManager.instance.Open<BattleWnd>().Initialize();
    }
}
public class MainWnd : BaseWnd
{
    private GameObject obj_Setting;
    private Button btn_Setting;
    private Text Txt_CoinNum;
    private Button btn_Music;
    private Button Btn_Vibration;
    /// <summary>
    /// isOpen being true means the settings panel is hidden; SettingClick flips the flag together
    /// with the panel.
    /// </summary>
    private bool isOpen = true;
    private bool isMusicOpen = true;
    /// <summary>
    /// This mirrors SaveManager.vibrationEnable (1 is on, any other value is off) and is seeded
    /// from it in Initialize.
    /// </summary>
    private bool isVibration = true;
    public void Initialize()
    {
        if (SaveManager.vibrationEnable == 1)
        {
            isVibration = true;
        }
        else
        {
            isVibration = false;
        }
        Txt_CoinNum = _transform.Find("01Gold/Txt_GoldNum").GetComponent<Text>();
        Txt_CoinNum.text = SaveManager.diamondAmmound.ToString();
        btn_Setting = _transform.Find("02Setting/Btn_Setting").GetComponent<Button>();

        btn_Setting.onClick.AddListener(SettingClick);
        obj_Setting = _transform.Find("02Setting/Obj_Setting").gameObject;


        var btn_GameStart = _transform.Find("04Main/Btn_Start").GetComponent<Button>();
        var btn_Level = _transform.Find("04Main/Btn_Level").GetComponent<Button>();
        var btn_RankList = _transform.Find("04Main/Btn_RankList").GetComponent<Button>();
        var btn_Shop = _transform.Find("04Main/Btn_Shop").GetComponent<Button>();
        var btn_Ach = _transform.Find("04Main/Btn_Ach").GetComponent<Button>();
        var btn_Advert = _transform.Find("AdvertIcon").GetComponent<Image>();
        
         btn_Music = obj_Setting.transform.Find("Btn_Music").GetComponent<Button>();
         btn_Music.onClick.AddListener(AudioSetting);
         btn_GameStart.onClick.AddListener(OnStartGameClick);
         Btn_Vibration = obj_Setting.transform.Find("Btn_Vibration").GetComponent<Button>();
         Btn_Vibration.onClick.AddListener(VibrationSetting);
        
         btn_Level.onClick.AddListener(OnLevelClick);
        btn_RankList.onClick.AddListener(OnRankListClick);
        btn_Shop.onClick.AddListener(OnShopClick);
        btn_Ach.onClick.AddListener(OnAchClick);
        btn_Advert.GetComponent<Button>().onClick.AddListener(OnAdvertClick);
        
             //DogAd
             var btn_Dogad = _transform.Find("03Start/Image").GetComponent<Image>();
            SDKTool.Instance.StartWww(btn_Advert);
        
    }

    private IEnumerator AA()
    {
            yield return 1;
    }
    /// <summary>
    /// Because the icons sync every frame, a change to audioEnable or vibrationEnable made anywhere
    /// shows up without a click here.
    /// </summary>
    public override void Update(float dt)
    {
            AudioInit();//音效
            VibrationInit();//震动
    }

    private void OnStartGameClick()
    {
        RollController.instance.isStart = true;
        WindowManager.instance.Close<MainWnd>();
        if (WindowManager.instance.Get<BattleWnd>() == null)
            WindowManager.instance.Open<BattleWnd>().Initialize();
    }

    /// <summary>
    /// SelectLevelWnd and RanListWnd close MainWnd in their own Initialize, so the menu is hidden
    /// once they open.
    /// </summary>
    private void OnLevelClick()
    {
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Open<SelectLevelWnd>().Initialize();
    }

    private void OnShopClick()
    {
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Open<ShopWnd>().Initialize();
        
    }
    private void OnRankListClick()
    {
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Open<RanListWnd>().Initialize();
        
    }
    private void OnAchClick()
    {
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Open<AchWnd>().Initialize();
    }

    private void OnAdvertClick()
    {
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Open<AdvertWnd>().Initialize();
    }

    public void SettingClick()
    {
        AudioManager.Instance.PlayButtonClick();
        // The first click shows the panel and the next one hides it again.
        if (isOpen)
        {
            obj_Setting.SetActive(true);
            isOpen = false;
        }
        else
        {
            obj_Setting.SetActive(false);
            isOpen = true;
        }
    }

    //音效设置
    public void AudioSetting()
    {
        Debug.Log("???");
        // The icons are chosen after ChangeAudioState, so they reflect the new audioEnable value:
        // 1 shows Image_Open and any other value shows Image_Close.
        AudioManager.Instance.ChangeAudioState();
        if (SaveManager.audioEnable == 1)
        {
            btn_Music.transform.Find("Image_Open").gameObject.SetActive(true);
            btn_Music.transform.Find("Image_Close").gameObject.SetActive(false);
            isMusicOpen = false;
        }
        else
        {
            btn_Music.transform.Find("Image_Open").gameObject.SetActive(false);
            btn_Music.transform.Find("Image_Close").gameObject.SetActive(true);
            isMusicOpen = true;
        }
    }

    /// <summary>
    /// This uses the same icon mapping as AudioSetting but does not toggle anything; Update calls
    /// it every frame.
    /// </summary>
    public void AudioInit()
    {
        if (SaveManager.audioEnable == 1)
        {
            btn_Music.transform.Find("Image_Open").gameObject.SetActive(true);
            btn_Music.transform.Find("Image_Close").gameObject.SetActive(false);
            isMusicOpen = false;
        }
        else
        {
            btn_Music.transform.Find("Image_Open").gameObject.SetActive(false);
            btn_Music.transform.Find("Image_Close").gameObject.SetActive(true);
            isMusicOpen = true;
        }
    }

    public void VibrationInit()
    {
        if (SaveManager.vibrationEnable == 1)
        {
            Btn_Vibration.transform.Find("Image_Open").gameObject.SetActive(true);
            Btn_Vibration.transform.Find("Image_Close").gameObject.SetActive(false);
        }
        else
        {
            Btn_Vibration.transform.Find("Image_Open").gameObject.SetActive(false);
            Btn_Vibration.transform.Find("Image_Close").gameObject.SetActive(true);
        }
    }
    //震动设置
    public void VibrationSetting()
    {
        // The toggle reads the local isVibration flag rather than the saved value. The new value
        // is written to SaveManager.vibrationEnable, but SaveData is not called here.
        if (isVibration)
        {
            SaveManager.vibrationEnable = 0;
            Btn_Vibration.transform.Find("Image_Open").gameObject.SetActive(false);
            Btn_Vibration.transform.Find("Image_Close").gameObject.SetActive(true);
            isVibration = false;
        }
        else
        {
            SaveManager.vibrationEnable = 1;
            Btn_Vibration.transform.Find("Image_Open").gameObject.SetActive(true);
            Btn_Vibration.transform.Find("Image_Close").gameObject.SetActive(false);
            isVibration = true;
        }
    }
}
