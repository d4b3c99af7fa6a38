/*
 * Level selection. Initialize loads the level configs, clones a hidden template row for each
 * level, fills in its name, description and award, and shows one of three buttons based on the
 * level's saved state. A row's start button starts that level's scene and stores its ID, target
 * and award in static fields that LevelWnd and LevelSuccessWnd read later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

public class ButtonClickListener : MonoBehaviour, IPointerClickHandler
{
    public LevelCfg cfg;
    private MainState mainState;
    public void OnPointerClick(PointerEventData eventData)
    {
        // A new MainState on the game loop's scene controller is built on each click; the static
        // fields are set only after the scene start call returns.
        mainState = new MainState(GameLoop.instance.m_SceneStateController);
        Debug.Log("当前选择关卡的ID" + cfg.ID);
        mainState.ClickStartLevelBattle(cfg.Scene);
        Debug.Log("当前选择关卡的名称" + cfg.Scene);
        Debug.Log("撞击类型：" + cfg.CollectType);
        Debug.Log("收集数量" + cfg.CollectNum);

        // These statics are the only link to the level windows: LevelWnd picks its counter from
        // _selectLevelId, and LevelSuccessWnd indexes levelUnlock with it and shows _awardNum.
        SelectLevelWnd._selectLevelId = cfg.ID;
        SelectLevelWnd._collectNum = cfg.CollectNum;
        SelectLevelWnd._awardNum = cfg.Award;
    }
}
public class SelectLevelWnd : BaseWnd
{
    public Button Btn_StartLevel;
    public Button Btn_KeLingQu;
    public Button Btn_YiWanCheng;
    private Text txt_CoinNumShow;
    public static int _selectLevelId;
    public static int _collectNum;
    public static int _awardNum;
    public void Initialize()
    {
        txt_CoinNumShow = _transform.Find("01Gold/Txt_GoldNum").GetComponent<Text>();
        
        WindowManager.instance.Close<MainWnd>();
        var btn_Return = _transform.Find("Img_db/Btn_Return").GetComponent<Button>();
        btn_Return.onClick.AddListener(OnReturnClick);
        // Configs are parsed again on every Initialize, including the reopen that follows a claim.
        ConfigManager.instance.Initialize(new ConfigParser());
        var levelCfgs = ConfigManager.instance._levelCfgs;
        var parent = _transform.Find("Img_db/Scroll View/Viewport/Content");
        var PreGo = _transform.Find("Img_db/Scroll View/Viewport/Db_ChoseLevel").gameObject;
        foreach (var cfg in levelCfgs.Values)
        {
            // Each clone goes under the scroll content and is activated with unit scale and zero
            // local position; the template stays as a sibling of Content.
            var trs = GameObject.Instantiate(PreGo).transform;
            trs.SetParent(parent);
            trs.gameObject.SetActive(true);
            trs.localScale = Vector3.one;
            trs.localPosition = Vector3.zero;
            var txtName = trs.Find("DB_lev/Text").GetComponent<Text>();
            txtName.text = cfg.Name;
            var txtDesc = trs.Find("Text").GetComponent<Text>();
            txtDesc.text = cfg.Des;
            var txtAward = trs.Find("Text/Image/Text").GetComponent<Text>();
            txtAward.text = cfg.Award.ToString();
            
            // These fields are overwritten for each row, so after the loop they point at the last
            // row's buttons.
            Btn_StartLevel = trs.Find("Btn_Start").GetComponent<Button>();

            var temp = Btn_StartLevel.gameObject.AddComponent<ButtonClickListener>();
            temp.cfg = cfg;

            Btn_KeLingQu = trs.Find("Btn_KeLingQu").GetComponent<Button>();

            // The lambda captures this iteration's cfg, so each claim button credits its own
            // level.
            Btn_KeLingQu.onClick.AddListener(() =>
            {
                Debug.Log("可领取监控");
                // A claim moves the level from state 1 to state 2 and adds its award. The window
                // is then closed and reopened so the list rebuilds, and state 2 hides the row.
                SaveManager.levelUnlock[cfg.ID - 1001] = 2;
                SaveManager.diamondAmmound += cfg.Award;
                WindowManager.instance.Close<SelectLevelWnd>();
                AudioManager.Instance.PlayButtonClick();
                WindowManager.instance.Open<SelectLevelWnd>().Initialize();
                SaveManager.SaveData();
            });
            Btn_YiWanCheng = trs.Find("Btn_YiWanCheng").GetComponent<Button>();
            // The state index is ID minus 1001. State 0 shows start, 1 shows claim, and 2 shows
            // completed and hides the whole row; any other value leaves the template's button
            // visibility as it is.
            if (SaveManager.levelUnlock[cfg.ID - 1001] == 0)
            {
                Btn_StartLevel.gameObject.SetActive(true);
                Btn_KeLingQu.gameObject.SetActive(false);
                Btn_YiWanCheng.gameObject.SetActive(false);
            }
            else if (SaveManager.levelUnlock[cfg.ID - 1001] == 1)
            {
                Btn_StartLevel.gameObject.SetActive(false);
                Btn_KeLingQu.gameObject.SetActive(true);
                Btn_YiWanCheng.gameObject.SetActive(false);
            }
            else if (SaveManager.levelUnlock[cfg.ID - 1001] == 2)
            {
                Btn_StartLevel.gameObject.SetActive(false);
                Btn_KeLingQu.gameObject.SetActive(false);
                Btn_YiWanCheng.gameObject.SetActive(true);
                trs.gameObject.SetActive(false);
            }
        }
    }

    public override void Update(float dt)
    {
        // This runs every frame, so a claimed award shows up in the coin display at once.
        txt_CoinNumShow.text = SaveManager.diamondAmmound.ToString();
    }

    public void OnReturnClick()
    {
        WindowManager.instance.Open<MainWnd>().Initialize();
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Close<SelectLevelWnd>();
    }
}
