/*
 * Ranking window. Initialize closes the main menu, wires the return button and puts the saved
 * diamond total into its list entry. Returning reopens and reinitializes MainWnd before this
 * window closes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

public class RanListWnd : BaseWnd
{
    private Text txt_Show;

    public void Initialize()
    {
        WindowManager.instance.Close<MainWnd>();
        var btn_Return = _transform.Find("Img_db/Btn_Return").GetComponent<Button>();
        btn_Return.onClick.AddListener(OnReturnClick);
        txt_Show = _transform.Find("Img_db/Scroll View/Viewport/Content/Image (1)/Text").GetComponent<Text>();
        txt_Show.text = SaveManager.diamondAmmound.ToString();

    }

    public void OnReturnClick()
    {
        WindowManager.instance.Open<MainWnd>().Initialize();
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Close<RanListWnd>();
    }

}
