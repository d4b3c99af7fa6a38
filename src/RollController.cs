/*
 * Drives the rolling ball in the Main and LevelBattle scenes: FixedUpdate moves it forward at
 * VZ_Speed, and sideways while a side flag is set and the pointer is held, while trigger hits are
 * routed by scene to pickup, obstacle or level-collect handlers. In Main, smashing a Z_n tagged
 * object is allowed only when the ball's level numLv is at least n; a smash adds experience to
 * addNum and may award coins, and reading AddNUM turns full experience into a level-up. In
 * LevelBattle, collecting enough people, trees or houses to reach SelectLevelWnd._collectNum ends
 * the level. GameOver and LevelSuccess both set isDie, which halts movement, and open a result
 * window two seconds later. Other code learns of changes through the public Action fields, which
 * are called without null checks and so must be assigned before the events that raise them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class RollController : MonoBehaviour
{
    /// <summary>
    /// Backing field; Start stores this component here so other scripts reach the live ball through
    /// instance.
    /// </summary>
    private static RollController _instance;
    /// <summary>
    /// Returns the stored instance; only when nothing has been stored yet does it construct one
    /// with new.
    /// </summary>
    public static RollController instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new RollController();
            }
            return _instance;
        }
    }
    /// <summary>
    /// isStart and isDie together gate movement: the ball moves only when started and not dead;
    /// GameOver and LevelSuccess both set isDie.
    /// </summary>
    public bool isStart = false;
    public bool isDie = false;
    public bool isAgain=false;
    //滚动的速度
    public float VZ_Speed = 0.3f;
    /// <summary>
    /// Experience needed for the next level; Start overwrites this initial value with 300, and
    /// AddNUM raises it as levels go up.
    /// </summary>
    public int numMax = 100;
    /// <summary>
    /// Current ball level, 1 to 10 in the tables below; it decides which Z_n obstacles can be
    /// smashed and how often coins drop.
    /// </summary>
    public int numLv = 1;
    //刚体
    private Rigidbody rb;
    /// <summary>
    /// Assigned GameOver in Start and invoked on every fatal hit.
    /// </summary>
    private System.Action _actionDie;
    /// <summary>
    /// _actionAdd, _actionChange and _actionAddCoin are invoked without a null check, so other code
    /// must assign them before the first hit or level-up.
    /// </summary>
    public Action _actionAdd;
    public Action _actionChange;
    public Action _actionAddCoin;
    public Action _actionLevelSuccess;
    public Action _actionGetCoin;

    /// <summary>
    /// Coin count from the latest award; GetCoin sets it just before raising _actionAddCoin, so a
    /// handler can read it.
    /// </summary>
    public static int addCoinNum;
    /// <summary>
    /// Experience toward the next level; reading it through AddNUM is what applies level-ups.
    /// </summary>
    public float addNum;
    public int addExp;
    public static int CurrentCoinNum;

    /// <summary>
    /// True while the mouse button is up; UpdatePlayerMove clears it on press, and FixedUpdate
    /// allows sideways moves only while it is false.
    /// </summary>
    private bool isOn = true;   
    private Vector3 v1;
    private Vector3 v2;

    private float distance;
    /// <summary>
    /// Distance from the ball to the object named Trs_End, refreshed each physics step while
    /// running.
    /// </summary>
    public float end_Distance;

    /// <summary>
    /// Set from outside; each one moves the ball half of VZ_Speed sideways per physics step while
    /// the pointer is held.
    /// </summary>
    public bool _LeftButton;
    public bool _RightButton;
    private int num_add;

    // 换取球体的距离
    public float move_Score { get; set; }

    /// <summary>
    /// Reading this applies a pending level-up: once addNum reaches numMax it resets to 0 (the
    /// surplus is dropped), numLv rises, speed rises by 0.1 and the camera offset moves up and
    /// back. E.g. level 1 holding 320 of 300 becomes level 2 at 0, with speed 0.3 becoming 0.4 and
    /// 300 needed again. Only one level is gained per read.
    /// </summary>
    public float AddNUM
    {
        get
        {
            if (addNum >= numMax)
            {
                addNum = 0;
                numLv += 1;
                VZ_Speed += 0.1f;
                CameraFollow.instance.offset += new Vector3(0,1,-1);
                // Levels past 10 keep the previous threshold because no case matches.
                switch (numLv)
                {
                    case 2:
                        numMax = 300;
                        break;
                    case 3:
                        numMax = 500;
                        break;
                    case 4:
                        numMax = 1000;
                        break;
                    case 5:
                        numMax = 1500;
                        break;
                    case 6:
                        numMax = 2000;
                        break;
                    case 7:
                        numMax = 2500;
                        break;
                    case 8:
                        numMax = 3000;
                        break;
                    case 9:
                        numMax = 3500;
                        break;
                    case 10:
                        numMax = 4000;
                        break;
                };
                 // Raised after the new level and threshold are set, so listeners see the updated
                 // values.
                 _actionChange();
            }
            return addNum;
        }
    }

    /// <summary>
    /// Per-frame input tracking: move_Score counts running seconds, a press records its start point
    /// in v1 and clears isOn until release, and distance measures how far the pointer has moved
    /// from that start.
    /// </summary>
    public void UpdatePlayerMove()
    {
        if (isStart && !isDie)
        {
            move_Score += Time.deltaTime;
            if (Input.GetMouseButtonDown(0))
            {
                if (isOn)
                {
                    v1 = Input.mousePosition;
                }
                isOn = false;
            }
            if (Input.GetMouseButtonUp(0))
            {
                isOn = true;
            }
            if (Input.GetMouseButton(0))
            {
                v2 = Input.mousePosition;
            }

            distance = Vector3.Distance(v1, Input.mousePosition);
        }
    }

    /// <summary>
    /// Finds every object with the tag, recolors only those that have a MeshRenderer, and returns
    /// all of them.
    /// </summary>
    public GameObject[] GetTagObjs(string tag, Color color)
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag(tag);
        for (int i = 0; i < gos.Length; i++)
        {
            var go = gos[i];
            if (go.GetComponent<MeshRenderer>())
            {
                go.GetComponent<MeshRenderer>().material.color=color;
            }
        }
        return gos;
    }

    /// <summary>
    /// Colors tags Z_1 to Z_10: tiers up to num turn white and higher tiers dark gray (50/255 per
    /// channel). E.g. num 3 whitens Z_1 to Z_3 and grays Z_4 to Z_10, marking which obstacles the
    /// ball can smash.
    /// </summary>
    public void ChangeColor(int num)
    {
        for (int i = 1; i < 11; i++)
        {
            if (i<=num)
            {
                this.GetTagObjs("Z_" + i, Color.white);
            }
            else
            {
                this.GetTagObjs("Z_" + i, new Color(50f/255, 50f/255, 50f/255, 1));
            }
        }
    }

    /// <summary>
    /// Maps numLv 1 to 10 onto ChangeColor; any other level leaves the colors unchanged. Runs every
    /// frame from Update.
    /// </summary>
    public void UpdateChangeColor()
    {
        switch (numLv)
        {
            case 1:
                ChangeColor(1);
                break;
            case 2:
                ChangeColor(2);
                break;
                    case 3:
                        ChangeColor(3);
                break;
                    case 4:
                        ChangeColor(4);
                        break;
                    case 5:
                        ChangeColor(5);
                break;
                    case 6:
                        ChangeColor(6);
                        break;
                    case 7:
                        ChangeColor(7);
                        break;
                    case 8:
                        ChangeColor(8);
                        break;
                    case 9:
                        ChangeColor(9);
                break;
                    case 10:
                        ChangeColor(10);
                break;
        }
    }
    // Use this for initialization
    void Start()
    {
        // Resets progress to level 1 with 300 experience needed, and registers this object as the
        // shared instance.
        numMax = 300;
        numLv = 1;
        _instance=this;
        rb = gameObject.GetComponent<Rigidbody>();
        forwardOrBack = 1;
        _actionDie =GameOver;
        _actionLevelSuccess = LevelSuccess;
        // LevelBattle uses a ball at three times the normal scale.
        if (SceneManager.GetActiveScene().name=="LevelBattle")
        {
            gameObject.transform.localScale=new Vector3(3,3,3);
        }
        
        // GameLoop.selectQiuNum picks which child ball is in use. Its dispersePixels effect plays
        // as an intro, and after 1.8 s the mesh is shown and the effect switched off.
        this.transform.GetChild(GameLoop.selectQiuNum).GetComponent<dispersePixels>().enabled = true;
        Singleton<TimerManager>.instance.Invoke(1.8f, () =>
        {
            this.transform.GetChild(GameLoop.selectQiuNum).gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.transform.GetChild(GameLoop.selectQiuNum).GetComponent<dispersePixels>().enabled = false;
        });

    }

    // Update is called once per frame
    void Update()
    {
        UpdatePlayerMove();
        UpdateChangeColor();
    }

    /// <summary>
    /// Sign of the forward step: 1 normally, -1 while PlayerFX reverses movement.
    /// </summary>
    public int forwardOrBack { get; set; }

    private void FixedUpdate()
    {
        if (isStart && !isDie)
        {
            // Spins the visible ball at 120 degrees per second around the x axis.
            transform.GetChild(GameLoop.selectQiuNum).Rotate(Vector3.right, 120 * Time.deltaTime);
            // The forward step is VZ_Speed units per physics step, not per second, so real speed
            // depends on the fixed timestep.
            Vector3 pos = transform.position + Vector3.forward * forwardOrBack * VZ_Speed;
            rb.MovePosition(pos);
            end_Distance = Vector3.Distance(transform.position, GameObject.Find("Trs_End").transform.position);
        }
        // Each sideways step also includes the forward step. It applies whenever a side flag is
        // set, the pointer is held and the ball is alive.
        if (_LeftButton && !isOn && !isDie)
        {
            Vector3 pos = transform.position + Vector3.left * VZ_Speed / 2 + Vector3.forward * forwardOrBack * VZ_Speed;
            rb.MovePosition(pos);
        }
        if (_RightButton && !isOn && !isDie)
        {
            Vector3 pos = transform.position + Vector3.right * VZ_Speed / 2 + Vector3.forward * forwardOrBack * VZ_Speed;
            rb.MovePosition(pos);
        }
    }
    /// <summary>
    /// Chooses collision handling by the active scene's name; in any other scene, triggers do
    /// nothing.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (SceneManager.GetActiveScene().name=="Main")
        {
            PlayerKnock(other);
            Playerobstacle(other);
        }
        if (SceneManager.GetActiveScene().name == "LevelBattle")
        {
            OnLevelKnock(other);
        }
    }
    /// <summary>
    /// 我的球滚道道具会触发的函数
    /// </summary>
    /// <param name="other"></param>
    public void PlayerKnock(Collider other)
    {
        // Pickup tags DJ_1 to DJ_4 each apply one effect and remove the pickup; other tags do
        // nothing here.
        switch (other.tag)
        {
            case "DJ_1":
                PlayerAddEXP();
                StartCoroutine(Destroy(other.gameObject));
                break;
            case "DJ_2":
                PlayerFX();
                StartCoroutine(Destroy(other.gameObject));
                break;
            case "DJ_3":
                PlayerDoubleExp();
                StartCoroutine(Destroy(other.gameObject));
                break;
            case "DJ_4":
                PlayerSpeedDown();
                StartCoroutine(Destroy(other.gameObject));
                break;
        }
    }

    /// <summary>
    /// Separate collect counters for level mode, each compared with SelectLevelWnd._collectNum.
    /// </summary>
    public int renNum { get; set; }
    public int shuNum { get; set; }
    public int fangziNum { get; set; }
    /// <summary>
    /// 关卡模式撞击时
    /// </summary>
    /// <param name="other"></param>
    public void OnLevelKnock(Collider other)
    {
        // Every hit shows a pooled splash effect at the hit object's position, which is returned
        // to the pool after 1.5 s.
        GameObject go = Singleton<PoolManager>.instance.Spawn("effect/", "penjian");
        go.transform.position = other.transform.position;
        if (go != null)
        {
            Singleton<TimerManager>.instance.Invoke(1.5f, () =>
            {
                Singleton<PoolManager>.instance.UnSpawn(go);
            });
        }
        // Each collect type is counted on its own, so any single type reaching the target wins.
        // E.g. with a target of 5, the fifth tree triggers success even with no people collected.
        // Z_4 is fatal here, and any other tag is simply removed.
        switch (other.tag)
        {
            case "GK_ren":
                AudioManager.Instance.PlayRenClipClick();
                renNum += 1;
                if (renNum>=SelectLevelWnd._collectNum)
                {
                    _actionLevelSuccess();
                }
                StartCoroutine(Destroy(other.gameObject));
                break;
            case "GK_shu":
                shuNum += 1;
                AudioManager.Instance.PlayTreeClipClick();
                if (shuNum >= SelectLevelWnd._collectNum)
                {
                    _actionLevelSuccess();
                }
                StartCoroutine(Destroy(other.gameObject));
                break;
            case "GK_fangzi":
                fangziNum += 1;
                AudioManager.Instance.PlayF2Click();
                if (fangziNum >= SelectLevelWnd._collectNum)
                {
                    _actionLevelSuccess();
                }
                StartCoroutine(Destroy(other.gameObject));
                break;
            case "Z_4":
                AudioManager.Instance.PlayChengQiangClipClick();
                _actionDie();
                break;
            default:
                StartCoroutine(Destroy(other.gameObject));
                break;
        }
    }

    /// <summary>
    /// Experience is doubled while isKnockDJ is set, so a Z_5 hit worth 80 adds 160. _actionAdd is
    /// raised after addNum has grown.
    /// </summary>
    public void OnAddScore(int score, Collider other)
    {
        Debug.Log("撞到"+ other.tag);
        if (isKnockDJ)
        {
            addExp = score * 2;
        }
        else
        {
            addExp = score;
        }
        StartCoroutine(Destroy(other.gameObject));
        addNum += addExp;
        _actionAdd();
    }

    /// <summary>
    /// num is the obstacle's tier, and numLv must be at least num or the ball dies. E.g. at level 3
    /// a Z_4 hit is fatal, while a Z_3 hit gets a coin roll and 40 experience.
    /// </summary>
    public void KnockObstacle(int num, Collider other)
    {
        if (numLv < num)
        {
            _actionDie();
        }
        else
        {
            GetCoin(other, numLv, CurrentCoinNum, other.tag);
            switch (other.tag)
            {
                case "Z_1":
                    OnAddScore(20, other);
                    break;
                case "Z_2":
                    OnAddScore(30, other);
                    break;
                case "Z_3":
                    OnAddScore(40, other);
                    break;
                case "Z_4":
                    OnAddScore(50, other);
                    break;
                case "Z_5":
                    OnAddScore(80, other);
                    break;
                case "Z_6":
                    OnAddScore(100, other);
                    break;
                case "Z_7":
                    OnAddScore(120, other);
                    break;
                case "Z_8":
                    OnAddScore(150, other);
                    break;
                case "Z_9":
                    OnAddScore(200, other);
                    break;
                case "Z_10":
                    OnAddScore(20, other);
                    break;
            }
        }
    }
    /// <summary>
    /// Main-scene trigger handler. It counts the hit in SaveManager.NumberofDestroy for every
    /// trigger, pickups included, shows a splash, plays a sound chosen by object name, then checks
    /// the tier by tag.
    /// </summary>
    public void Playerobstacle(Collider other)
    {
        SaveManager.NumberofDestroy += 1;
        GameObject go = Singleton<PoolManager>.instance.Spawn("effect/", "penjian");
        go.transform.position = other.transform.position;
        if (go!=null)
        {
            Singleton<TimerManager>.instance.Invoke(1.5f, () =>
            {
                Singleton<PoolManager>.instance.UnSpawn(go);
            });
        }

        // Stripping digits lets numbered copies share one sound: "fangzi12" becomes "fangzi".
        string replaceStr = Regex.Replace(other.name, @"[0-9]", string.Empty, RegexOptions.IgnoreCase);
        switch (replaceStr)
        {
            case "zhalan":
                AudioManager.Instance.PlayZhaLanClipClick();
                break;
            case "xueshu":
                AudioManager.Instance.PlayTreeClipClick();
                break;
            case "fangzi":
                // Random.Range with ints excludes the upper bound, so index runs from 1 to 9.
                // Because 3 and 6 match the earlier branch first, each of the three house sounds
                // covers three values.
                int index = Random.Range(1, 10);
                if (index >= 1 && index <= 3)
                {
                    AudioManager.Instance.PlayF1Click();
                }
                else if (index >= 3 && index <= 6)
                {
                    AudioManager.Instance.PlayF2Click();
                }
                else if (index >= 6 && index <= 9)
                {
                    AudioManager.Instance.PlayF3Click();
                }
                break;
            case "ren":
                AudioManager.Instance.PlayRenClipClick();
                break;
            case "lu":
                AudioManager.Instance.PlayLuClipClick();
                break;
            case "Door":
                AudioManager.Instance.PlayChengQiangClipClick();
                break;
        }
        // Z_1 to Z_10 go through the tier check, Z_11 is fatal at any level, and other tags add
        // nothing here.
        switch (other.tag)
        {
            case "Z_1":
                KnockObstacle(1,other);
                break;
            case "Z_2":
                KnockObstacle(2, other);
                break;
            case "Z_3":
                KnockObstacle(3, other);
                break;
            case "Z_4":
                KnockObstacle(4, other);
                break;
            case "Z_5":
                KnockObstacle(5, other);
                break;
            case "Z_6":
                KnockObstacle(6, other);
                break;
            case "Z_7":
                KnockObstacle(7, other);
                break;
            case "Z_8":
                KnockObstacle(8, other);
                break;
            case "Z_9":
                KnockObstacle(9, other);
                break;
            case "Z_10":
                KnockObstacle(10, other);
                break;
            case "Z_11":
                _actionDie();
                break;
           }
    }
    /// <summary>
    /// Keeps only the digits and parses them, so "Z_7" gives 7. A string with no digits leaves an
    /// empty string, which int.Parse rejects with a FormatException.
    /// </summary>
    public static int GetNumberInt(string str)
    {
        string result = Regex.Replace(str, "[^0-9]+", string.Empty);
        return int.Parse(result);
    }
    /// <summary>
    /// The removal happens after the yield, not inside the trigger callback that started the
    /// coroutine.
    /// </summary>
    IEnumerator Destroy(GameObject obj)
    {
        yield return new WaitForSeconds(0f);
        GameObject.Destroy(obj);
    }
    public void GameOver()
    {
        Debug.Log("看广告了");
        WatchAD.instance.AndroidWatchAd();
        // Running seconds are truncated into the saved total, so 12.7 adds 12.
        SaveManager.NumberofM += (int)move_Score;
        Singleton<PoolManager>.instance.Clear();
        AudioManager.Instance.PlayKnockDie();
        if (SaveManager.vibrationEnable==1)
        {
            Handheld.Vibrate();
        }
        // Setting isDie stops movement at once, while the result window opens only when the 2 s
        // timer fires.
        isDie =true;
        Debug.Log("你死了");
	   
	    Singleton<TimerManager>.instance.Invoke(2f, () =>
        {
		    Debug.Log("游戏结束了");
            Singleton<WindowManager>.instance.Close<BattleWnd>();
            if (SceneManager.GetActiveScene().name=="Main")
            {
                Singleton<WindowManager>.instance.Open<GameOverWnd>().Initialize();    
            }
            else if (SceneManager.GetActiveScene().name == "LevelBattle")
            {
                Singleton<WindowManager>.instance.Open<GameOverLevelWnd>().Initialize();
            }
        });
        // Reuses the ball's dispersePixels effect with a pooled particle system so that the ball
        // breaks apart on death.
        this.transform.GetChild(GameLoop.selectQiuNum).GetComponent<dispersePixels>().disperseParticle =Singleton<PoolManager>.instance
            .Spawn("FX/", "Disperse Particle In 002.2 Cloudy Ghostly").GetComponent<ParticleSystem>();
        this.transform.GetChild(GameLoop.selectQiuNum).GetComponent<dispersePixels>().enabled = true;
        Debug.LogError("我走打开Banner的方法了");
        SDKTool.Instance.SDKAction(SDKActionType.Banner, "", "");    
    }
    /// <summary>
    /// Ends a level the same way as GameOver, but does not save run time or clear the pool. In
    /// LevelBattle it opens LevelSuccessWnd.
    /// </summary>
    public void LevelSuccess()
    {
        WatchAD.instance.AndroidWatchAd();
        Debug.Log("看广告了");
        AudioManager.Instance.PlayKnockDie();
        if (SaveManager.vibrationEnable==1)
        {
            Handheld.Vibrate();
        }
        isDie = true;
        Debug.Log("你死了");
        Singleton<TimerManager>.instance.Invoke(2f, () =>
        {
            Debug.Log("游戏结束了");
            Singleton<WindowManager>.instance.Close<BattleWnd>();
            if (SceneManager.GetActiveScene().name == "Main")
            {
                Singleton<WindowManager>.instance.Open<GameOverWnd>().Initialize();
            }
            else if (SceneManager.GetActiveScene().name == "LevelBattle")
            {
                Singleton<WindowManager>.instance.Open<LevelSuccessWnd>().Initialize();

            }
        });
    }
    /// <summary>
    /// 撞到金币获取概率函数
    /// </summary>
    /// <param name="other"></param>
    /// <param name="lv"></param>
    public void GetCoin(Collider other, int lv, int currentCoin, string othertag)
    {   
        Debug.Log("获得金币");
        // Coin chance grows with level. Random.Range(0, 100) yields 0 to 99, so "<= 10" is 11 in
        // 100 at level 1, rising to 55 in 100 at levels 9 and 10. A win awards the number in the
        // tag, e.g. 4 coins for Z_4. Levels outside 1 to 10 never award coins.
        switch (lv)
        {
            case 1:
                var randomNum = Random.Range(0, 100);
                if (randomNum <= 10)
                {
                     addCoinNum = GetNumberInt(othertag);
                    // currentCoin is a value parameter, so this changes only the local copy; the
                    // lasting total goes to SaveManager.NumberofCoin.
                    currentCoin += addCoinNum;
                    SaveManager.NumberofCoin += addCoinNum;
                    _actionAddCoin();
                }
                break;
            case 2:
                var randomNum1 = Random.Range(0, 100);
                if (randomNum1 <= 20)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 3:
                var randomNum2 = Random.Range(0, 100);
                if (randomNum2 <= 30)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 4:
                var randomNum3 = Random.Range(0, 100);
                if (randomNum3 <= 38)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 5:
                var randomNum4 = Random.Range(0, 100);
                if (randomNum4 <= 44)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 6:
                var randomNum5 = Random.Range(0, 100);
                if (randomNum5 <= 48)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 7:
                var randomNum6 = Random.Range(0, 100);
                if (randomNum6 <= 50)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 8:
                var randomNum7 = Random.Range(0, 100);
                if (randomNum7 <= 52)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 9:
                var randomNum8 = Random.Range(0, 100);
                if (randomNum8 <= 54)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
            case 10:
                var randomNum9 = Random.Range(0, 100);
                if (randomNum9 <= 54)
                {
                     addCoinNum = GetNumberInt(othertag);
                    currentCoin += addCoinNum;
                    _actionAddCoin();
                    SaveManager.NumberofCoin += addCoinNum;
                }
                break;
        }
    }

    /// <summary>
    /// 撞到道具执行方法
    /// </summary>
    public void PlayerSpeedDown()
    {
        Debug.Log("撞击到减速道具");
        // Halves the speed, and 5 s later adds the same amount back: 0.6 drops to 0.3 and returns
        // to 0.6, and any level-up gain made in between is kept.
        float cut = VZ_Speed / 2;
        VZ_Speed -= cut;
	   Singleton<TimerManager>.instance.Invoke(5f, () =>
        {
		   VZ_Speed += cut;
        });
    }

    public void PlayerFX()
    {
        Debug.Log("撞击到反向道具");
        // Swaps to the second camera and reverses forward motion for 5 s. The objects Camera, Main
        // Camera and Main Camera2 must exist for the Find calls to succeed.
        GameObject _Camera = GameObject.Find("Camera");
        _Camera.transform.Find("Main Camera").gameObject.SetActive(false);
        _Camera.transform.Find("Main Camera2").gameObject.SetActive(true);
        forwardOrBack = -1;
	   Singleton<TimerManager>.instance.Invoke(5f, () =>
        {
            _Camera.transform.Find("Main Camera").gameObject.SetActive(true);
            _Camera.transform.Find("Main Camera2").gameObject.SetActive(false);
            forwardOrBack = 1;
        });
    }

    /// <summary>
    /// While true, OnAddScore doubles experience; PlayerDoubleExp sets it for 8 s.
    /// </summary>
    bool isKnockDJ;
    public void PlayerAddEXP()
    {
        Debug.Log("经验成长当前经验10%");
        // Adds 10% of the current threshold, e.g. 50 when numMax is 500. This gain is not doubled
        // and raises no _actionAdd.
        addNum += numMax * 0.1f;
    }
    public void PlayerDoubleExp()
    {
        Debug.Log("经验翻倍");
        isKnockDJ = true;
        // Each pickup starts its own 8 s timer, and whichever timer ends first clears the flag.
        Singleton<TimerManager>.instance.Invoke(8f, () =>
        {
            isKnockDJ = false;
        });
    }

    /// <summary>
    /// 撞到大物体的方法
    /// </summary>
    /// <param name="other"></param>

    public void OnSuiDiao(Collider other)
    {
        // Disables the hit object's collider, then gives the object and every descendant a
        // Rigidbody and BoxCollider so the pieces fall apart under physics.
        // GetComponentsInChildren includes the root itself.
        other.gameObject.GetComponent<Collider>().enabled = false ;
       
        if (other.transform.GetComponentsInChildren<Transform>() != null)
        {
            Transform[] gos = other.transform.GetComponentsInChildren<Transform>();
            foreach (var item in gos)
            {
                item.gameObject.AddComponent<Rigidbody>();
                item.gameObject.AddComponent<BoxCollider>();
            }
        }   
    }
}
