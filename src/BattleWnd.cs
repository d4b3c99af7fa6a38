/*
 * Draws the in-run HUD from RollController's state. Initialize finds the widgets and attaches
 * press-and-hold handlers to the two direction buttons. It also resets the static coin count and
 * registers three callbacks on RollController, for experience gain, level-up and coin pickup.
 * Update copies distance, experience, level cap and coins into the texts each frame and tints the
 * slider fill by level. The callbacks spawn floating text clones on the shared canvas; each clone
 * tweens toward the slider handle or the coin counter and is destroyed after one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// 战斗显示
/// </summary>
public class BattleWnd : BaseWnd
{
    Text txt_Score;//移动距离现实
    Slider slider_Show;
    Text txt_Lv;
    Text Txt_Add;
    Text Txt_sliderShow;
    Text Txt_ValueMax;
    Image Image_RollChangeShow;
    Text Txt_EndDistanceShow;
    Text Txt_CurrentCoinNum;
    Button Btn_Pause;
    Image _fill;

    Button btn_Left;//左方向
    Button btn_Right;

    /// <summary>
    /// Static, so it outlives the window; it is reset to zero in each Initialize and raised only by
    /// GetKnockCoin.
    /// </summary>
    public static int CoinNum;

    public void Initialize()
    {
        btn_Left = _transform.Find("Btn_Left").GetComponent<Button>();
        btn_Left.gameObject.AddComponent<ButtonLeftController>();

        btn_Right = _transform.Find("Btn_Right").GetComponent<Button>();
        btn_Right.gameObject.AddComponent<ButtonRightController>();

        CoinNum = 0;

        txt_Score = _transform.Find("Txt_Score").GetComponent<Text>();
        slider_Show = _transform.Find("GameObject/Slider").GetComponent<Slider>();
        // Tinted every frame in Update by the current level.
        _fill = slider_Show.transform.Find("Fill Area/Fill").GetComponent<Image>();
        txt_Lv = _transform.Find("Txt_Lv").GetComponent<Text>();
        Txt_sliderShow = slider_Show.transform.Find("Handle Slide Area/Handle/Text").GetComponent<Text>();
        Txt_ValueMax = _transform.Find("Txt_ValueMax").GetComponent<Text>();

        Image_RollChangeShow = _transform.Find("Txt_RollChangeShow").GetComponent<Image>();
        Txt_EndDistanceShow = _transform.Find("Txt_Distance").GetComponent<Text>();
        Txt_CurrentCoinNum = _transform.Find("01Gold/Txt_GoldNum").GetComponent<Text>();

        // This template gets the fill's tint each frame, so the clones made in TweenOnAddExpEvent
        // inherit the current level color.
        Txt_Add = _transform.Find("Txt_Add").gameObject.GetComponent<Text>();

        Btn_Pause = _transform.Find("Btn_Pause").GetComponent<Button>();
        Btn_Pause.onClick.AddListener(Btn_PauseClick);

        //加经验改变
        RollController.instance._actionAdd = TweenOnAddExpEvent;
        // These are assignments, not additions, so each Initialize replaces any earlier handlers
        // on the shared RollController.
        RollController.instance._actionChange = RollChangeEvent;
        RollController.instance._actionAddCoin = GetKnockCoin;
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        // The "{0:0}" format rounds the distance to a whole number, e.g. 12.6 shows as "13M".
        txt_Score.text = string.Format("{0:0}", RollController.instance.move_Score) + "M";
        slider_Show.value = RollController.instance.AddNUM;
        slider_Show.maxValue = RollController.instance.numMax;
        txt_Lv.text = "等级：" + RollController.instance.numLv;
        Txt_ValueMax.text = RollController.instance.numMax.ToString();
        Txt_CurrentCoinNum.text = CoinNum.ToString();

        // Levels 1 to 10 each have a fixed tint, with channels written as 0-255 values divided by
        // 255; any other level reuses the level-10 tint.
        switch (RollController.instance.numLv)
        {
            case 1:
                _fill.color = new Color(88f / 255f, 255f / 255f, 151f / 255f);
                break;
            case 2:
                _fill.color = new Color(197f / 255f, 255f / 255f, 88f / 255f);
                break;
            case 3:
                _fill.color = new Color(88f / 255f, 220f / 255f, 255f / 255f);
                break;
            case 4:
                _fill.color = new Color(88f / 255f, 117f / 255f, 255f / 255f);
                break;
            case 5:
                _fill.color = new Color(204f / 255f, 88f / 255f, 255f / 255f);
                break;
            case 6:
                _fill.color = new Color(255f / 255f, 161f / 255f, 0f / 255f);
                break;
            case 7:
                _fill.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
                break;
            case 8:
                _fill.color = new Color(255f / 255f, 243f / 255f, 0f / 255f);
                break;
            case 9:
                _fill.color = new Color(101f / 255f, 88f / 255f, 255 / 255f);
                break;
            case 10:
                _fill.color = new Color(255f / 255f, 88f / 255f, 88f / 255f);
                break;
            default:
                _fill.color = new Color(255f / 255f, 88f / 255f, 88f / 255f);
                break;
        }
        Txt_Add.color = _fill.color;
    }

    /// <summary>
    /// True while the game is paused; only Btn_PauseClick toggles it.
    /// </summary>
    public bool isOn { get; set; }
    /// <summary>
    /// Pausing sets Time.timeScale to 0, so GameLoop passes a dt of 0 to the timers and windows
    /// until a second click restores the scale to 1.
    /// </summary>
    public void Btn_PauseClick()
    {
        if (isOn == false)
        {
            Btn_Pause.transform.Find("img_pause").gameObject.SetActive(false);
            Btn_Pause.transform.Find("img_start").gameObject.SetActive(true);
            Time.timeScale = 0;
            isOn = true;
        }
        else
        {
            Btn_Pause.transform.Find("img_pause").gameObject.SetActive(true);
            Btn_Pause.transform.Find("img_start").gameObject.SetActive(false);
            Time.timeScale = 1;
            isOn = false;
        }
    }


    #region 世界坐标转换
    /// <summary>
    /// Maps a scene position onto the UI: the main camera turns it into screen pixels, the UI
    /// camera turns those back into world space, and z is set to 0.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 pos = Camera.main.WorldToScreenPoint(position);//場景世界坐標轉到螢幕坐標
        Vector3 worldPos = Singleton<WindowManager>.instance.uiCamera.ScreenToWorldPoint(pos);


        worldPos.z = 0;
        return worldPos;
    }
    #endregion

    #region 经验值速度变化动画

    /// <summary>
    /// Called by RollController on experience gain. Shows the current value on the slider handle
    /// and clones the Txt_Add template at the ball's position showing addExp. The clone moves to
    /// the handle over one second while shrinking to 0.6 scale, then is destroyed.
    /// </summary>
    public void TweenOnAddExpEvent()
    {
        Txt_sliderShow.gameObject.SetActive(true);
        Txt_sliderShow.text = RollController.instance.AddNUM.ToString();

        // This local shadows the field of the same name; a fresh clone per call lets several
        // popups run at once.
        Text Txt_Add = GameObject.Instantiate(_transform.Find("Txt_Add").gameObject.GetComponent<Text>());
        Txt_Add.gameObject.SetActive(true);
        Txt_Add.transform.SetParent(Singleton<WindowManager>.instance._canvas);
        Txt_Add.gameObject.transform.localScale = Vector3.one;
        Txt_Add.text = string.Empty + RollController.instance.addExp;
        Txt_Add.transform.position = WorldToScreenPoint(RollController.instance.gameObject.transform.position);

        // The end point is the handle's position at the moment the tween is created, not where the
        // handle moves afterwards.
        DOTween.To(() => //起点
            Txt_Add.transform.position
        , (x) =>
        {
            Txt_Add.transform.position = x;
        }, //每帧调用
            //固定终点坐标
            _transform.Find("GameObject/Slider/Handle Slide Area/Handle").transform.position

        , 1); //持续时间,

        Txt_Add.transform.DOScale(0.6f, 1f);
        // The one-second delay matches the tween, so the clone is removed as it arrives.
        GameObject.Destroy(Txt_Add.gameObject, 1f);
    }
    #endregion

    #region 等级变化动画

    /// <summary>
    /// Called by RollController on level-up. Plays a sound and shows the sprite for numLv, loaded
    /// from Resources; levels 2 to 10 have one, any other level keeps the previous sprite. The
    /// image rises toward y 2, and after one second it is hidden, reparented, sent back toward y -6
    /// and rescaled. Only in the Main scene does the ball also grow.
    /// </summary>
    public void RollChangeEvent()
    {
        AudioManager.Instance.PlayerAddLv();

        Image_RollChangeShow.gameObject.SetActive(true);
        switch (RollController.instance.numLv)
        {
            case 2:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/2");
                break;
            case 3:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/3");
                break;
            case 4:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/4");
                break;
            case 5:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/5");
                break;
            case 6:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/6");
                break;
            case 7:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/7");
                break;
            case 8:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/8");
                break;
            case 9:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/9");
                break;
            case 10:
                Image_RollChangeShow.sprite = Resources.Load<Sprite>("LevelUp/10");
                break;
            default:
                break;
        }
        // The timer below fires after one second, so the image is hidden before this two-second
        // rise finishes.
        Image_RollChangeShow.gameObject.transform.DOMoveY(2, 2, false);
        Singleton<TimerManager>.instance.Invoke(1f, () =>
        {
            Image_RollChangeShow.gameObject.SetActive(false);
            Image_RollChangeShow.gameObject.transform.SetParent(_transform);
            Image_RollChangeShow.gameObject.transform.DOMoveY(-6, 0.5f, false);
            Image_RollChangeShow.gameObject.transform.localScale = Vector3.one;
        });
        if (SceneManager.GetActiveScene().name == "Main")
        {
            // Each level-up adds 0.5 per axis, so a scale of 1 becomes 1.5, then 2 at the next
            // level.
            RollController.instance.transform.localScale += new Vector3(0.5f, 0.5f, 0.5f);
        }
        else if (SceneManager.GetActiveScene().name == "LevelBattle")
        {
            Debug.Log("关卡球被限制为3倍");
        }




    }

    #endregion

    /// <summary>
    /// Called by RollController on coin pickup: adds RollController.addCoinNum to CoinNum and flies
    /// a clone of the Txt_AddCoin template from the ball to the coin counter over one second.
    /// </summary>
    public void GetKnockCoin()
    {
        Text Txt_Add = GameObject.Instantiate(_transform.Find("Txt_AddCoin").gameObject.GetComponent<Text>());
        Txt_Add.gameObject.SetActive(true);
        Txt_Add.transform.SetParent(Singleton<WindowManager>.instance._canvas);
        Txt_Add.gameObject.transform.localScale = Vector3.one;
        Txt_Add.text = RollController.addCoinNum.ToString();
        CoinNum += RollController.addCoinNum;
        Txt_Add.transform.position = WorldToScreenPoint(RollController.instance.gameObject.transform.position);

        DOTween.To(() => //起点
            Txt_Add.transform.position
        , (x) =>
        {
            Txt_Add.transform.position = x;
        }, //每帧调用
            //固定终点坐标
            _transform.Find("01Gold/Txt_GoldNum").transform.position

        , 1); //持续时间,

        GameObject.Destroy(Txt_Add.gameObject, 1f);
    }

}
