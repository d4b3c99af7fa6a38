/*
 * Closes the logo window on begin, then on its first update switches to MainState and loads the
 * Main scene.
 */
using UnityEngine;

public class StartState : ISceneState
{
    public StartState(SceneStateController Controller) : base(Controller)
    {
        this.StateName = "StartState";
    }

    public override void StateBegin()
    {
        Singleton<WindowManager>.instance.Close<LogoWnd>();
    }

    public override void StateUpdate()
    {
        m_Controller.SetState(new MainState(m_Controller), "Main");
    }
}
