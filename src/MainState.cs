/*
 * Menu state reached from StartState and after levels. When LevelSuccessWnd.returnToLevelList is
 * false, it opens MainWnd after two seconds and sets the flag; otherwise it opens SelectLevelWnd
 * at once. ClickStartLevelBattle loads the named scene and enters LevelBattleState.
 */
using UnityEngine;

public class MainState : ISceneState
{
    public MainState(SceneStateController Controller) : base(Controller)
    {
        this.StateName = "MainState";
    }

    public override void StateBegin()
    {
        if (!LevelSuccessWnd.returnToLevelList)
        {
            AudioManager.Instance.PlayGameStartClip();
            Singleton<TimerManager>.instance.Invoke(2f, () =>
            {
                Singleton<WindowManager>.instance.Open<MainWnd>().Initialize();
                AudioManager.Instance.PlayMainMusic();
            });

            // Setting the flag makes the next MainState entry go to level selection, unless
            // GameOverLevelWnd resets it first.
            LevelSuccessWnd.returnToLevelList = true;
        }
        else
        {
            AudioManager.Instance.PlayGameStartClip();
            Singleton<WindowManager>.instance.Open<SelectLevelWnd>().Initialize();
        }
    }

    /// <summary>
    /// Clearing timers also cancels the pending two-second MainWnd opening scheduled in StateBegin.
    /// </summary>
    public void LevelReturn()
    {
        Singleton<TimerManager>.instance.Clear();
        Singleton<WindowManager>.instance.Close<MainWnd>();
    }

    public override void StateUpdate()
    {
        if (RollController.instance.isAgain)
        {
            m_Controller.SetState(new MainState(m_Controller), "Main");
        }
    }

    public override void StateEnd()
    {

    }

    /// <summary>
    /// 点击游戏场景加载
    /// </summary>
    public void ClickStartLevelBattle(string sceneName)
    {
        Debug.Log(111);
        m_Controller.SetState(new LevelBattleState(m_Controller), sceneName);
    }

    public void SetStartState()
    {
        m_Controller.SetState(new MainState(m_Controller), "Main");
    }
}
