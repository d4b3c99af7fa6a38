/*
 * Drives the in-game HUD each frame. It shows a progress slider that levels up past numMax, a
 * level label, a start prompt that hides once RollController reports a start, and a death
 * countdown. Start looks up the UI by path under Canvas and attaches StartPoint to the start
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowBase : MonoBehaviour
{
    public static WindowBase instance;

    private Text txt_show;
    private Image img_start;
    private GameObject main;

    private Slider slider_show;

    private Text txt_Lv;
    public int numMax = 20;
    public float  addNum;
    public int  numLv;

    /// <summary>
    /// Reading this property has a side effect: once addNum exceeds numMax it resets to 0 and numLv
    /// rises by one. With numMax 20, an addNum of 20.5 becomes 0 and level 0 becomes 1, while
    /// exactly 20 does not level up.
    /// </summary>
    public float AddNUM
    {
        get
        {
            if (addNum > numMax)
            {
                addNum = 0;
                numLv++;
            }
            return addNum;
        }
    }
    float num = 3;
    void Start ()
    {
        instance = this;
        txt_show = transform.Find("Canvas/Text").GetComponent<Text>();
        img_start= transform.Find("Canvas/Img_StartClick").GetComponent<Image>();
        main = transform.Find("Canvas/MainButton").gameObject;
        slider_show = transform.Find("Canvas/Slider").GetComponent<Slider>();
        txt_Lv = transform.Find("Canvas/Txt_Lv").GetComponent<Text>();
        img_start.gameObject.AddComponent<StartPoint>();
    }
    void Update ()
    {
        slider_show.value = AddNUM;
        slider_show.maxValue = numMax;
        txt_Lv.text = "等级：" + numLv.ToString();
        if (RollController.instance.isStart)
        {
            txt_show.text = string.Empty;
            main.SetActive(false);
        }
        if (RollController.instance.isDie)
        {
            // num starts at 3 and drops by the frame time while dead, clamped at 0; the 0 format
            // rounds, so 2.6 shows as 3.
            txt_show.text = "撞击死亡" + string.Format("{0:0}", num = Mathf.Max(0, num - Time.deltaTime));
            main.SetActive(true);
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        SliderColorChange();
    }

    public void SliderColorChange()
    {
        // Only levels 1 to 3 recolor the fill, and other levels keep whatever color was set last.
        switch (numLv)
        {
            case 1:
                slider_show.transform.Find("Fill Area/Fill").GetComponent<Image>().color = Color.green;
                break;
            case 2:
                slider_show.transform.Find("Fill Area/Fill").GetComponent<Image>().color = Color.yellow;
                break;
            case 3:
                slider_show.transform.Find("Fill Area/Fill").GetComponent<Image>().color = Color.blue;
                break;
            default:
                break;
        }
    }
}
