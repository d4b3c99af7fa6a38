/*
 * Shop window that lists unbought upgrades from the ShopCfg config. IDs 1001 to 1020 are
 * experience upgrades shown in the left list, and IDs 2001 to 2020 are coin-chance upgrades shown
 * in the right list. Each entry is cloned from a template button and carries its config through
 * ClickPointChose. Initialize must run before Update, since it finds the coin label. It also
 * publishes the two toast methods through static actions so other code can show a purchase or a
 * not-enough-coins message on this window.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopWnd : BaseWnd
{
    
	 private Text Txt_CoinNum;

    /// <summary>
    /// Static hooks that Initialize points at this window's toast methods; they stay bound to it
    /// until another Initialize replaces them.
    /// </summary>
    public static Action _Act_ChangeShow;
    public static Action _Act_CoinNumNotEnough;
    
    public void Initialize()
    {
        _Act_ChangeShow = UIChangeShow;
        _Act_CoinNumNotEnough = UICoinNotEnough;
        Txt_CoinNum =
            _transform.Find("Img_db/Img_Coin/Text").GetComponent<Text>();
        Singleton<WindowManager>.instance.Close<MainWnd>();
        var btn_Return = _transform.Find("Img_db/Btn_Return").GetComponent<Button>();
        btn_Return.onClick.AddListener(OnReturnClick);
        // The config is parsed again on every opening, before _shopCfgs is read.
        Singleton<ConfigManager>.instance.Initialize(new ConfigParser());
        Dictionary<int,ShopCfg> shopCfgs = Singleton<ConfigManager>.instance._shopCfgs;
        var Trs_ShopL = this._transform.Find("Img_db/Db_Shop/Trs_L");
        var Img_Exp = this._transform.Find("Img_db/Db_Shop/Img_L").GetComponent<Button>();
        var Trs_ShopR = this._transform.Find("Img_db/Db_Shop/Trs_R");
        var Img_Coin = this._transform.Find("Img_db/Db_Shop/Img_R").GetComponent<Button>();
        foreach (var cfg in shopCfgs.Values)
        {
            if (cfg.ID>=1001 && cfg.ID<=1020)
            {
                // A zero in the save array marks an unbought upgrade, and the index is the ID
                // offset: ID 1005 checks S_AddExp[4]. Bought upgrades are not listed.
                if (SaveManager.S_AddExp[cfg.ID-1001]==0)
                {
                    var temp = GameObject.Instantiate(Img_Exp.gameObject).transform;
                    temp.gameObject.SetActive(true);
                    // The clone is reparented under its list, then reset to unit scale and zero
                    // local position.
                    temp.SetParent(Trs_ShopL.transform, true);
                    temp.localScale = Vector3.one;
                    temp.localPosition = Vector3.zero;
                    temp.name = cfg.ID.ToString();
                    // The added ClickPointChose holds this entry's cfg.
                    temp.gameObject.GetComponent<Button>().gameObject.AddComponent<ClickPointChose>().cfg = cfg;
                    var TxtExp_Lv = temp.Find("Child/TxtShow/Text_1").GetComponent<Text>();
                    TxtExp_Lv.text = "成长 "+cfg.Lv +" 级";
                    var TxtExp_Add = temp.Find("Child/TxtShow/Text_2").GetComponent<Text>();
                    TxtExp_Add.text =
                        "雪球升级的经验额外增加"+"<color=#ffa500ff>"+"+"+ cfg.AddExp +"%"+"</color>";
                    var TxtCoin = temp.Find("Child/Image/Text").GetComponent<Text>();
                    TxtCoin.text = cfg.NeedCoinNum.ToString();
                }
            }
            else if (cfg.ID>=2001 && cfg.ID<=2020)
            {
                // Same check for coin upgrades, offset by 2001: ID 2003 checks S_AddCoin[2].
                if (SaveManager.S_AddCoin[cfg.ID-2001]==0)
                {
                    var temp = GameObject.Instantiate(Img_Coin.gameObject).transform;
                    temp.gameObject.SetActive(true);
                    temp.SetParent(Trs_ShopR.transform, true);
                    temp.localScale = Vector3.one;
                    temp.localPosition = Vector3.zero;
                    temp.name = cfg.ID.ToString();
                    temp.gameObject.GetComponent<Button>().gameObject.AddComponent<ClickPointChose>().cfg = cfg;
                    var TxtExp_Lv = temp.Find("Child/TxtShow/Text_1").GetComponent<Text>();
                    TxtExp_Lv.text = "收集 "+cfg.Lv +" 级";
                    var TxtExp_Add = temp.Find("Child/TxtShow/Text_2").GetComponent<Text>();
                    TxtExp_Add.text =
                        "雪球获得金币的概率额外增加"+"<color=#ffa500ff>"+"+"+ cfg.AddExp +"%"+"</color>";
                    var TxtCoin = temp.Find("Child/Image/Text").GetComponent<Text>();
                    TxtCoin.text = cfg.NeedCoinNum.ToString();
                }
            }
        }
    }

    public override void Update(float dt)
    {
        // Reads the saved amount every frame, so changes made elsewhere show without an explicit
        // refresh.
        Txt_CoinNum.text = SaveManager.diamondAmmound.ToString();
    }

    public void OnReturnClick()
    {
        // Clears every pending timer, including toast timers, before returning to the main window.
        Singleton<TimerManager>.instance.Clear();
        Singleton<WindowManager>.instance.Open<MainWnd>().Initialize();
        AudioManager.Instance.PlayButtonClick();        
        Singleton<WindowManager>.instance.Close<ShopWnd>();
    }

    /// <summary>
    /// Shows Txt_Show rising to y 150 over 2 s. When the 2 s timer fires, it starts the tween back
    /// to -40 and hides the text at once, so the return move runs while the text is hidden.
    /// </summary>
    public void UIChangeShow()
    {
        Debug.Log("111");
	    var txt = this._transform.Find("Txt_Show").GetComponent<Text>();
        txt.gameObject.SetActive(true);
        txt.transform.DOLocalMoveY(150, 2f);
        Singleton<TimerManager>.instance.Invoke(2,()=>
        {
            txt.transform.DOLocalMoveY(-40, 0.5f);
            txt.gameObject.SetActive(false);
        });
    }
    /// <summary>
    /// Same toast on Txt_Show2, for a purchase the coins cannot cover.
    /// </summary>
    public void UICoinNotEnough()
    {
        Debug.Log("金币不足");
        var txt = this._transform.Find("Txt_Show2").GetComponent<Text>();
        txt.gameObject.SetActive(true);
        txt.transform.DOLocalMoveY(150, 2f);
        Singleton<TimerManager>.instance.Invoke(2,()=>
        {
            txt.transform.DOLocalMoveY(-40, 0.5f);
            txt.gameObject.SetActive(false);
        });
    }
}
