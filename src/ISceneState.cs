/*
 * Base for scene states. Each state holds the shared controller so it can request the next state;
 * SceneStateController calls StateBegin once, StateUpdate every frame and StateEnd when the state
 * is replaced.
 */
using UnityEngine;

public class ISceneState
{
    protected SceneStateController m_Controller;

    private string m_StateName = "ISceneState";

    public ISceneState(SceneStateController Controller)
    {
        m_Controller = Controller;
    }

    public string StateName
    {
        set { m_StateName = value; }
        get { return m_StateName; }
    }

    public virtual void StateBegin()
    {
    }

    public virtual void StateEnd()
    {
    }

    public virtual void StateUpdate()
    {
    }

    public override string ToString()
    {
        return string.Format("ISceneState:{0}", StateName);
    }
}
