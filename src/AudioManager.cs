/*
 * Plays background music and sound effects through two AudioSources, gated by an on/off flag
 * mirrored from SaveManager.audioEnable. Start publishes the instance and applies the saved flag,
 * ChangeAudioState toggles and persists it, and each Play method swaps a clip into a source and
 * restarts it. All effects share effectPlayer, so a new effect cuts off any effect still playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    static AudioManager instance;
    /// <summary>
    /// Stays null until this component's Start has run, so a caller running earlier in another
    /// Awake or Start can get null.
    /// </summary>
    public static AudioManager Instance {
        get {
            return instance;
        }
    }

    public AudioSource musicPlayer;
    public AudioSource effectPlayer;
    public AudioClip MainMusic;
    public AudioClip ButtonClip;
    public AudioClip KnockClip;//碰撞障碍物
    public AudioClip KnockDieClip;//死亡移除障碍物
    public AudioClip GameOverClip;//游戏失败
    public AudioClip GameStartClip;//背景音乐，游戏开始
    public AudioClip PlayerAddlv;//角色升级声音
    public AudioClip PlayLuClip;//路钉消失
    public AudioClip PlayChengQiangClip;//城墙消失
    public AudioClip PlayRenClip;//人偶消失
    public AudioClip PlayTreeClip;
    public AudioClip PlayZhaLanClip;//踏板移除
    public AudioClip PlayF1;//第1关加速的声音
    public AudioClip PlayF2;//第2关加速的声音
    public AudioClip PlayF3;//第3关加速的声音

    /// <summary>
    /// Start overwrites any value set in the inspector with the saved setting.
    /// </summary>
    public bool audioEnable=false;

    void Start() {
        instance = this;
        // SaveManager.audioEnable defaults to 1, so sound starts enabled unless saved data loaded
        // beforehand set it to 0.
        if (SaveManager.audioEnable == 1) {
            audioEnable = true;
            if (musicPlayer) {
                musicPlayer.Play();
            }
        }
        else {
            audioEnable = false;
        }
    }

    //通过一个被条件表达式，来改变播放状态
    public void ChangeAudioState() {
        // Each toggle calls SaveManager.SaveData, which writes every saved value, not only the
        // audio flag; turning sound back on also replays effectPlayer's last clip, if it has one.
        if (audioEnable == true) {
            audioEnable = false;
            SaveManager.audioEnable = 0;
            SaveManager.SaveData();
            if (musicPlayer) {
                musicPlayer.Stop();
            }
            if (effectPlayer) {
                effectPlayer.Stop();
            }
        }
        else {
            audioEnable = true;
            SaveManager.audioEnable = 1;
            SaveManager.SaveData();
            if (musicPlayer) {
                musicPlayer.Play();
            }
            if (effectPlayer) {
                effectPlayer.Play();
            }
        }
    }
    //通过不同的方法来调用音效

   public void PlayMainMusic()    //主界面的音效
    {
        // Reassigns and restarts the clip even when MainMusic is already playing, so a repeat call
        // starts it over from the beginning.
        if (audioEnable && MainMusic) {
            musicPlayer.clip = MainMusic;
            musicPlayer.Play();
        }
    }
   /// <summary>
   /// Like every play method, this checks the flag and that the clip is assigned (an unassigned
   /// clip tests false) but not the source, so effectPlayer must be set in the inspector.
   /// </summary>
   public void PlayKnockClip()   //碰撞音效
    {
        if (audioEnable && KnockClip) {
            effectPlayer.clip = KnockClip;
            effectPlayer.Play();
        }
    }
    public void PlayGameOverClip() //游戏失败
    {
        if (audioEnable && GameOverClip) {
            effectPlayer.clip = GameOverClip;
            effectPlayer.Play();
        }
    }
    /// <summary>
    /// Plays on effectPlayer rather than musicPlayer, so any later effect stops it.
    /// </summary>
    public void PlayGameStartClip()//游戏开始
    {
        if (audioEnable && GameStartClip) {
            effectPlayer.clip = GameStartClip;
            effectPlayer.Play();
        }
    }
    public void PlayKnockDie() //障碍物消失音效
    {
        if (audioEnable && KnockDieClip) {
            effectPlayer.clip = KnockDieClip;
            effectPlayer.Play();
        }
    }
    public void PlayerAddLv()//当角色获得经验开始提升等级时
    {
        if (audioEnable && PlayerAddlv) {
            effectPlayer.clip = PlayerAddlv;
            effectPlayer.Play();
        }
    }
    public void PlayButtonClick()   //按钮点击时
    {
        if (audioEnable && ButtonClip) {
            effectPlayer.clip = ButtonClip;
            effectPlayer.Play();
        }
    }
    public void PlayLuClipClick()   //路钉消失音
    {
        if (audioEnable && PlayLuClip) {
            effectPlayer.clip = PlayLuClip;
            effectPlayer.Play();
        }
    }
    public void PlayChengQiangClipClick()   //城墙消失音
    {
        if (audioEnable && PlayChengQiangClip) {
            effectPlayer.clip = PlayChengQiangClip;
            effectPlayer.Play();
        }
    }
    public void PlayRenClipClick()   //人偶消失音
    {
        if (audioEnable && PlayRenClip) {
            effectPlayer.clip = PlayRenClip;
            effectPlayer.Play();
        }
    }
    public void PlayTreeClipClick()   //树木消失音
    {
        if (audioEnable && PlayTreeClip) {
            effectPlayer.clip = PlayTreeClip;
            effectPlayer.Play();
        }
    }
    public void PlayZhaLanClipClick()   //木栅消失音
    {
        if (audioEnable && PlayZhaLanClip) {
            effectPlayer.clip = PlayZhaLanClip;
            effectPlayer.Play();
        }
    }
    public void PlayF1Click()   //第1关加速的音效
    {
        if (audioEnable && PlayF1) {
            effectPlayer.clip = PlayF1;
            effectPlayer.Play();
        }
    }
    public void PlayF2Click()   //第2关加速的音效
    {
        if (audioEnable && PlayF2) {
            effectPlayer.clip = PlayF2;
            effectPlayer.Play();
        }
    }
    public void PlayF3Click()   //第3关加速的音效
    {
        if (audioEnable && PlayF3) {
            effectPlayer.clip = PlayF3;
            effectPlayer.Play();
        }
    }
}
