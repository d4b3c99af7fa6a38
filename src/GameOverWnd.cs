/*
 * Game-over window. Initialize stops timers, clears LevelSuccessWnd's return flag and wires both
 * buttons, and Update shows BattleWnd's coin count every frame. Finalise banks that count into the
 * saved diamonds, then closes the window and clears the pool.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameOverWnd : BaseWnd
{
    public Button Btn_Again;
    public Button Btn_Double;

    private Text Txt_CollectCoinNum;
    public void Initialize()
    {
        LevelSuccessWnd.returnToLevelList = false;
        AudioManager.Instance.PlayGameOverClip();
        TimerManager.instance.Clear();
        Btn_Again = _transform.Find("Btn_Again").GetComponent<Button>();
        Btn_Double = _transform.Find("Btn_Double").GetComponent<Button>();
        
        Txt_CollectCoinNum = _transform.Find("Text").GetComponent<Text>();
        
        Btn_Again.onClick.AddListener(()=>
        {
            //重开
            RollController.instance.isAgain = true;
            // Finalise banks whatever CoinNum holds at this moment, so an earlier double click
            // doubles the amount added.
            Finalise();
        });
        Btn_Double.onClick.AddListener(()=>
        {
            Debug.Log("收集的金币翻倍事件");
            BattleWnd.CoinNum *= 2;
            // Hiding the button after the first click lets the coins be doubled only once per
            // window.
            Btn_Double.gameObject.SetActive(false);
        });
    }

    public override void Update(float dt)
    {
       Txt_CollectCoinNum.text = BattleWnd.CoinNum.ToString();
    }

    public void Finalise()
    {
        SaveManager.diamondAmmound += BattleWnd.CoinNum;

        SaveManager.SaveData();
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Close<GameOverWnd>();
        PoolManager.instance.Clear();
    }
}
