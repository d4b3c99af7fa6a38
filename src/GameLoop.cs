/*
 * Drives the game from one persistent object. Awake loads saved data and keeps this object and the
 * advert tool across scenes. Start opens the logo window and switches to StartState after 1.5
 * seconds. Each frame ticks timers, then windows, then the scene state. Data is saved when the
 * object is disabled.
 */
using UnityEngine;

public class GameLoop : MonoBehaviour
{
    public static int selectQiuNum = 0;
    public static GameLoop instance;

    //时间帧
    private float dt = 0.0f;

    public SceneStateController m_SceneStateController = new SceneStateController();

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(GameObject.Find("AdvertTool(Instance)"));
        SaveManager.LoadData();
        DontDestroyOnLoad(gameObject);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
    }

    private void Start()
    {
        Singleton<WindowManager>.instance.Initialize();
        Singleton<WindowManager>.instance.Open<LogoWnd>().Initialize();

        Singleton<TimerManager>.instance.Invoke(1.5f, () =>
        {
            m_SceneStateController.SetState(new StartState(m_SceneStateController), string.Empty);
        });
    }

    void Update()
    {
        dt = Time.deltaTime;
        Singleton<TimerManager>.instance.Update(dt);
        Singleton<WindowManager>.instance.Update(dt);
        m_SceneStateController.StateUpdate();
    }

    void OnDisable()
    {
        Debug.Log("保存");
        SaveManager.SaveData();
    }
}
