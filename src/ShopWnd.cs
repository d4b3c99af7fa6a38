using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopWnd : BaseWnd
{
    
	 private Text Txt_CoinNum;

    public static Action _Act_ChangeShow;
    public static Action _Act_CoinNumNotEnough;
    
    public void Initialize()
    {
        _Act_ChangeShow = UIChangeShow;
        _Act_CoinNumNotEnough = UICoinNotEnough;
        Txt_CoinNum =
            _transform.Find("Img_db/Img_Coin/Text").GetComponent<Text>();
        Singleton<WindowManager>.instance.Close<MainWnd>();
        var OnReturn = _transform.Find("Img_db/Btn_Return").GetComponent<Button>();
        OnReturn.onClick.AddListener(OnReturnClick);
        ConfigParser _configParser=new ConfigParser();
        Singleton<ConfigManager>.instance.Initialize(_configParser);
        Dictionary<int,ShopCfg> _ids =new Dictionary<int, ShopCfg>();
        _ids = Singleton<ConfigManager>.instance._shopCfgs;
        var Trs_ShopL = this._transform.Find("Img_db/Db_Shop/Trs_L");
        var Image = this._transform.Find("Img_db/Db_Shop/Img_L").GetComponent<Button>();
        var Trs_ShopR = this._transform.Find("Img_db/Db_Shop/Trs_R");
        var Image_Coin = this._transform.Find("Img_db/Db_Shop/Img_R").GetComponent<Button>();
        foreach (var VARIABLE in _ids.Values)
        {
            if (VARIABLE.ID>=1001 && VARIABLE.ID<=1020)
            {
                if (SaveManager.S_AddExp[VARIABLE.ID-1001]==0)
                {
                    var temp = GameObject.Instantiate(Image.gameObject).transform;
                    temp.gameObject.SetActive(true);
                    temp.SetParent(Trs_ShopL.transform, true);
                    temp.localScale = Vector3.one;
                    temp.localPosition = Vector3.zero;
                    temp.name = VARIABLE.ID.ToString();
                    temp.gameObject.GetComponent<Button>().gameObject.AddComponent<ClickPointChose>().cfg = VARIABLE;
                    var TxtExp_Lv = temp.Find("Child/TxtShow/Text_1").GetComponent<Text>();
                    TxtExp_Lv.text = "成长 "+VARIABLE.Lv +" 级";
                    var TxtExp_Add = temp.Find("Child/TxtShow/Text_2").GetComponent<Text>();
                    TxtExp_Add.text =
                        "雪球升级的经验额外增加"+"<color=#ffa500ff>"+"+"+ VARIABLE.AddExp +"%"+"</color>";
                    var TxtCoin = temp.Find("Child/Image/Text").GetComponent<Text>();
                    TxtCoin.text = VARIABLE.NeedCoinNum.ToString();
                }
            }
            else if (VARIABLE.ID>=2001 && VARIABLE.ID<=2020)
            {
                if (SaveManager.S_AddCoin[VARIABLE.ID-2001]==0)
                {
                    var temp = GameObject.Instantiate(Image_Coin.gameObject).transform;
                    temp.gameObject.SetActive(true);
                    temp.SetParent(Trs_ShopR.transform, true);
                    temp.localScale = Vector3.one;
                    temp.localPosition = Vector3.zero;
                    temp.name = VARIABLE.ID.ToString();
                    temp.gameObject.GetComponent<Button>().gameObject.AddComponent<ClickPointChose>().cfg = VARIABLE;
                    var TxtExp_Lv = temp.Find("Child/TxtShow/Text_1").GetComponent<Text>();
                    TxtExp_Lv.text = "收集 "+VARIABLE.Lv +" 级";
                    var TxtExp_Add = temp.Find("Child/TxtShow/Text_2").GetComponent<Text>();
                    TxtExp_Add.text =
                        "雪球获得金币的概率额外增加"+"<color=#ffa500ff>"+"+"+ VARIABLE.AddExp +"%"+"</color>";
                    var TxtCoin = temp.Find("Child/Image/Text").GetComponent<Text>();
                    TxtCoin.text = VARIABLE.NeedCoinNum.ToString();
                }
            }
        }
    }

    public override void Update(float dt)
    {
        Txt_CoinNum.text = SaveManager.diamondAmmound.ToString();
    }

    public void OnReturnClick()
    {
        Singleton<TimerManager>.instance.Clear();
        Singleton<WindowManager>.instance.Open<MainWnd>().Initialize();
        AudioManager.Instance.PlayButtonClick();        
        Singleton<WindowManager>.instance.Close<ShopWnd>();
    }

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
