/*
 * Shows the achievement list and lets the player claim rewards. AchWnd.Initialize clones a hidden
 * template row for each configured achievement into the scroll content. It fills each row's text
 * and progress bar from SaveManager counters, then shows one of three buttons according to the
 * row's saved state in SaveManager.Ach. Each claim button carries an OnLingQuClick holding its
 * achievement; a click credits the award, marks the state as 2, saves, and rebuilds the window by
 * closing and reopening it. Update refreshes the diamond counter text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class OnLingQuClick : MonoBehaviour, IPointerClickHandler
{

    /// <summary>
    /// Set by AchWnd.Initialize when the row is built; ID picks the saved slot and Award is the
    /// amount credited.
    /// </summary>
    public Achievement cfg;

    public void OnPointerClick(PointerEventData eventData)
    {
        Singleton<WindowManager>.instance.Close<AchWnd>();
        SaveManager.diamondAmmound += cfg.Award;
        // Saved states are indexed from ID 1001, so ID 1003 maps to slot 2; value 2 makes the
        // rebuilt row show the already-claimed button.
        SaveManager.Ach[cfg.ID - 1001] = 2;
        SaveManager.SaveData();
        Singleton<WindowManager>.instance.Close<AchWnd>();
        // Open creates a fresh AchWnd because the old one was just removed, so Initialize redraws
        // every row with the new state and balance.
        Singleton<WindowManager>.instance.Open<AchWnd>().Initialize();
    }
}
public class AchWnd : BaseWnd
{
    Text text_CoinShow;
    public void Initialize()
    {
        // Update reads this field every frame, so it must be assigned here before the window
        // manager's next Update.
        text_CoinShow = _transform.Find("01Gold/Txt_GoldNum").GetComponent<Text>();
        Singleton<WindowManager>.instance.Close<MainWnd>();
        Button btn_Return = _transform.Find("Img_db/Btn_Return").GetComponent<Button>();
        btn_Return.onClick.AddListener(OnReturnClick);
        //显示
        Singleton<ConfigManager>.instance.Initialize(new ConfigParser());
        // Keyed by achievement ID; rows appear in the dictionary's enumeration order.
        Dictionary<int, Achievement> dic_Ach = Singleton<ConfigManager>.instance._achievementCfgs;
        Transform tran_Content = _transform.Find("Img_db/Scroll View/Viewport/Content");
        GameObject go_Ach = _transform.Find("Img_db/Scroll View/Viewport/Img_Db").gameObject;
        foreach (Achievement ach in dic_Ach.Values)
        {
            // The template under Viewport stays as it is; only the clone is parented into Content
            // and activated.
            Transform child = GameObject.Instantiate(go_Ach).transform;
            child.SetParent(tran_Content);
            child.gameObject.SetActive(true);
            //生成后重置缩放和位置
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            //描述
            Text text_Name = child.Find("Image/Text").GetComponent<Text>();
            text_Name.text = ach.Name;
            //信息
            Text text_Des = child.Find("Text_goal").GetComponent<Text>();
            text_Des.text = ach.Des;
            //奖励
            Text text_Award = child.Find("Img_Award/Text_Award").GetComponent<Text>();
            text_Award.text = ach.Award.ToString();
            //进度条
            Image img_Fill = child.Find("Img_collect/Image").GetComponent<Image>();
            Text text_Progress = img_Fill.transform.Find("Text").GetComponent<Text>();
            // Only IDs 1001 to 1003 have a progress source; any other ID keeps the template's
            // progress text and fill.
            if (ach.ID == 1001)
            {
                text_Progress.text = SaveManager.NumberofDestroy + "/" + ach.CollectNum;
                img_Fill.fillAmount = SaveManager.NumberofDestroy / ach.CollectNum;
                Debug.Log(SaveManager.NumberofDestroy / ach.CollectNum);
            }
            else if (ach.ID == 1002)
            {
                text_Progress.text = SaveManager.NumberofCoin + "/" + ach.CollectNum;
                img_Fill.fillAmount = SaveManager.NumberofCoin / ach.CollectNum;
            }
            else if (ach.ID == 1003)
            {
                text_Progress.text = SaveManager.NumberofM + "/" + ach.CollectNum;
                img_Fill.fillAmount = SaveManager.NumberofM / ach.CollectNum;
            }
            Button btn_GoAhead = child.Find("Btn_GoAhead").GetComponent<Button>();
            Button btn_LingQuOver = child.Find("Btn_yilingqu").GetComponent<Button>();
            Button btn_LingQuOn = child.Find("Btn_kelingqu").GetComponent<Button>();
            // State 0 shows the go-ahead button, 1 the claimable button and 2 the claimed button;
            // any other value leaves the template's button visibility unchanged.
            if (SaveManager.Ach[ach.ID - 1001] == 0)
            {
                btn_GoAhead.gameObject.SetActive(true);
                btn_LingQuOver.gameObject.SetActive(false);
                btn_LingQuOn.gameObject.SetActive(false);
            }
            else if (SaveManager.Ach[ach.ID - 1001] == 1)
            {
                btn_GoAhead.gameObject.SetActive(false);
                btn_LingQuOn.gameObject.SetActive(true);
                btn_LingQuOver.gameObject.SetActive(false);
            }
            else if (SaveManager.Ach[ach.ID - 1001] == 2)
            {
                btn_GoAhead.gameObject.SetActive(false);
                btn_LingQuOn.gameObject.SetActive(false);
                btn_LingQuOver.gameObject.SetActive(true);
            }
            // Every row gets the claim handler, but it can only be clicked on rows where state 1
            // made the button visible.
            btn_LingQuOn.gameObject.AddComponent<OnLingQuClick>().cfg = ach;
            // The go-ahead button leads back to the main window, exactly like the return button.
            btn_GoAhead.onClick.AddListener(OnReturnClick);
        }
    }
    public override void Update(float dt)
    {
        text_CoinShow.text = SaveManager.diamondAmmound.ToString();
    }
    /// <summary>
    /// Initialize closed MainWnd, so returning reopens it before this window closes.
    /// </summary>
    public void OnReturnClick()
    {
        Singleton<WindowManager>.instance.Open<MainWnd>().Initialize();
        AudioManager.Instance.PlayButtonClick();
        Singleton<WindowManager>.instance.Close<AchWnd>();
    }
}
