/// <summary>
/// Runs a level. On begin it closes level selection, opens LevelWnd and lets the ball start after
/// two seconds. Each frame it returns to MainState once RollController reports isAgain. On leaving
/// it closes the success window and clears timers and pools. SetStartState forces that return.
/// </summary>
public class LevelBattleState : ISceneState
{
    public LevelBattleState(SceneStateController Controller) : base(Controller)
    {
        this.StateName = "LevelBattleState";
    }

    public override void StateBegin()
    {
        Singleton<WindowManager>.instance.Close<SelectLevelWnd>();
        Singleton<TimerManager>.instance.Invoke(2f, () =>
        {
            RollController.instance.isStart = true;
        });
        Singleton<WindowManager>.instance.Open<LevelWnd>().Initialize();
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
        Singleton<WindowManager>.instance.Close<LevelSuccessWnd>();
        Singleton<TimerManager>.instance.Clear();
        Singleton<PoolManager>.instance.Clear();
    }

    public void SetStartState()
    {
        m_Controller.SetState(new MainState(m_Controller), "Main");
    }
}
