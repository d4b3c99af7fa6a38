/*
 * Level-complete window. Initialize shows the chosen level's award, marks that level as finished
 * and saves, and wires the buttons. The again button resets the level battle state, closes windows
 * through Finalise and then raises returnToLevelList.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelSuccessWnd : BaseWnd
{
    public Button Btn_Again;
    public Button Btn_Double;
    public static bool returnToLevelList;
    public LevelBattleState levelBattleState;
    private Text _txtAward;

    public void Initialize()
    {
        AudioManager.Instance.PlayGameOverClip();
        levelBattleState = new LevelBattleState(GameLoop.instance.m_SceneStateController);
        TimerManager.instance.Clear();
        Btn_Again = _transform.Find("Btn_Again").GetComponent<Button>();
        Btn_Double = _transform.Find("Btn_Double").GetComponent<Button>();
        _txtAward = _transform.Find("Text").GetComponent<Text>();
        _txtAward.text = "+"+SelectLevelWnd._awardNum;
        // Level IDs start at 1001, so ID 1003 writes index 2; state 1 is what SelectLevelWnd shows
        // as a claimable award.
        SaveManager.levelUnlock[SelectLevelWnd._selectLevelId - 1001] = 1;
        SaveManager.SaveData();
        Btn_Again.onClick.AddListener(() => {
            //重开
            levelBattleState.SetStartState();
            Finalise();
            returnToLevelList = true;
        });
        Btn_Double.onClick.AddListener(() => {
            Debug.Log("收集的金币翻倍事件");
        });
    }

    public void Finalise()
    {
        
        AudioManager.Instance.PlayButtonClick();
        WindowManager.instance.Close<GameOverLevelWnd>();
        WindowManager.instance.Close<LevelWnd>();
    }
}
