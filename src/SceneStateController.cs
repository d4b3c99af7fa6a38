/*
 * Holds the current scene state and switches between states. SetState loads the named scene,
 * skipping the load when the name is null or empty, then ends the old state and stores the new
 * one. StateUpdate, called each frame by GameLoop, waits while a scene loads, runs StateBegin
 * once, then runs StateUpdate every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneStateController
{
    private ISceneState m_State;

    private bool m_bRunBegin;

    public SceneStateController()
    {

    }

    /// <summary>
    /// 设置当前场景状态
    /// </summary>
    /// <param name="State"></param>
    /// <param name="LoadSceneName"></param>
    public void SetState(ISceneState State, string LoadSceneName)
    {
        // Cleared first, so the new state's StateBegin runs on the first StateUpdate after loading
        // ends.
        m_bRunBegin = false;
        //加载下一个场景
        LoadScene(LoadSceneName);
        //调用上一个结束函数
        if (m_State != null)
        {
            m_State.StateEnd();
        }
        m_State = State;
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="LoadSceneName"></param>
    public void LoadScene(string LoadSceneName)
    {
        if (LoadSceneName == null || LoadSceneName.Length == 0)
        {
            return;
        }
        SceneManager.LoadScene(LoadSceneName);
    }

    public void StateUpdate()
    {
        if (Application.isLoadingLevel)
        {
            return;
        }
        if (m_State != null && !m_bRunBegin)
        {
            m_State.StateBegin();
            m_bRunBegin = true;
        }

        if (m_State != null)
        {
            m_State.StateUpdate();
        }
    }
}
