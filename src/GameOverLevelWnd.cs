/*
 * Ends a failed level. Initialize resets the level-list flag so that MainState opens the main
 * window again, plays the game-over clip and clears pending timers. Both buttons move the game to
 * MainState, then close this window and LevelWnd.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
public class GameOverLevelWnd : BaseWnd
{
    public Button Btn_Again;
    public Button Btn_Double;
    public LevelBattleState levelBattleState;

    public void Initialize()
    {
        LevelSuccessWnd.returnToLevelList = false;
        AudioManager.Instance.PlayGameOverClip();

        // This state only borrows the shared controller; SetState ends whichever state is current,
        // not this new object.
        levelBattleState = new LevelBattleState(GameLoop.instance.m_SceneStateController);
        Singleton<TimerManager>.instance.Clear();

        Btn_Again = _transform.Find("Btn_Again").GetComponent<Button>();
        Btn_Double = _transform.Find("Btn_Double").GetComponent<Button>();
        Btn_Again.onClick.AddListener(() =>
        {
            levelBattleState.SetStartState();
            Finalise();
        });
        Btn_Double.onClick.AddListener(() =>
        {
            levelBattleState.SetStartState();
            Finalise();
        });
    }

    public void Finalise()
    {
        AudioManager.Instance.PlayButtonClick();
        Singleton<WindowManager>.instance.Close<GameOverLevelWnd>();
        Singleton<WindowManager>.instance.Close<LevelWnd>();
    }

}
