/*
 * In-level HUD. Initialize finds its texts, ball marker and buttons, adds the left and right
 * controllers, and hooks up the pause button. Each Update shows the target and the counter that
 * matches the selected level, then moves the marker up a progress bar by how far the roll
 * controller is from the end object.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;

public class LevelWnd : BaseWnd
{
    private Text txt_Mb;
    private Text Txt_CollectShow;
    private float distanceShow;
    private Image img_Qiu;
    private Button Btn_Pause;
    private Button Btn_Left;
    private Button Btn_Right;

    public void Initialize()
    {
        Btn_Left = _transform.Find("Btn_Left").GetComponent<Button>();
        Btn_Right = _transform.Find("Btn_Right").GetComponent<Button>();
        Btn_Left.gameObject.AddComponent<ButtonLeftController>();
        Btn_Right.gameObject.AddComponent<ButtonRightController>();
        txt_Mb = _transform.Find("Txt_Mb").GetComponent<Text>();
        Txt_CollectShow = _transform.Find("Txt_CollectShow").GetComponent<Text>();
        Debug.Log(SelectLevelWnd._selectLevelId);
        Debug.Log("收集数量" + SelectLevelWnd._collectNum);
        img_Qiu = _transform.Find("Image/Image").GetComponent<Image>();
        Btn_Pause = _transform.Find("Btn_Pause").GetComponent<Button>();
        Btn_Pause.onClick.AddListener(Btn_PauseClick);
    }

    public override void Update(float dt)
    {
        // The ID band picks the counter: 1001–1005 uses renNum, 1011–1015 uses shuNum and
        // 1021–1025 uses fangziNum. An ID outside these bands leaves both texts unchanged.
        if (SelectLevelWnd._selectLevelId >= 1001 && SelectLevelWnd._selectLevelId <= 1005)
        {
            txt_Mb.text = "目标：" + SelectLevelWnd._collectNum.ToString();
            Txt_CollectShow.text = RollController.instance.renNum.ToString();
        }
        else if (SelectLevelWnd._selectLevelId >= 1011 && SelectLevelWnd._selectLevelId <= 1015)
        {
            txt_Mb.text ="目标：" + SelectLevelWnd._collectNum.ToString();
            Txt_CollectShow.text = RollController.instance.shuNum.ToString();
        }
        else if (SelectLevelWnd._selectLevelId >= 1021 && SelectLevelWnd._selectLevelId <= 1025)
        {
            txt_Mb.text ="目标：" + SelectLevelWnd._collectNum.ToString();
            Txt_CollectShow.text = RollController.instance.fangziNum.ToString();
        }
        LevelShow();
    }

    public void LevelShow()
    {
        //当前滚球到终点的距离
        var dis = Vector3.Distance(RollController.instance.transform.position, GameObject.Find("Trs_End").gameObject.transform.position);
        // A distance of 600 maps to y -198 and a distance of 0 maps to 207; for example, 300 gives
        // -198 + 0.5 × 405 = 4.5. The end object is found by name and a new half-second tween
        // starts on every frame.
        img_Qiu.transform.DOLocalMoveY((-198f + (600f - dis) / 600f * 405f), 0.5f);
    }

    public bool isOn { get; set; }


    /// <summary>
    /// isOn is true while the game is paused. Setting timeScale to 0 stops scaled time, and the
    /// icons swap so the button always shows the opposite action.
    /// </summary>
    public void Btn_PauseClick()
    {
        if (!isOn)
        {
            Btn_Pause.transform.Find("img_pause").gameObject.SetActive(false);
            Btn_Pause.transform.Find("img_start").gameObject.SetActive(true);
            Time.timeScale = 0f;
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
}
