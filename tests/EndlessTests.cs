/*
 * Plays endless runs through Run.Game scripts and checks the returned log, which holds bare-show
 * HUD snapshots, "show Name" position lines, and logged audio, SDK and vibrate calls. Z reads the
 * ball's z from one "show Ball" snapshot, so tests compare how far the ball moved between
 * snapshots instead of testing exact positions. A second Run.Game argument seeds saved prefs, and
 * Run.Prefs reads them back after the run.
 */
using System.Text.RegularExpressions;
using Xunit;

public class EndlessTests
{
    const string Battle = "UI/Canvas/BattleWnd/";
    const string Start = "wait 4;click UI/Canvas/MainWnd/04Main/Btn_Start;";

    /// <summary>
    /// Index n of the split is the text after the nth "show Ball" (0 is everything before the
    /// first), and the third number of its first "Ball (x, y, z)" is parsed, so "Ball (0.00, 0.50,
    /// 7.80)" gives 7.8.
    /// </summary>
    static float Z(string output, int show)
    {
        return float.Parse(Regex.Match(output.Split("> show Ball")[show], @"Ball \([-0-9.]+, [-0-9.]+, ([-0-9.]+)\)").Groups[1].Value);
    }

    [Fact]
    public void RunHitsTreesLevelsUpSteersAndPauses()
    {
        var output = Run.Game("wait 4;show xueshu1;click UI/Canvas/MainWnd/04Main/Btn_Start;wait 0.5;show;show Ball;show Camera;show xueshu1;show penjian;wait 0.5;show;"
            + "press " + Battle + "Btn_Right;wait 0.2;release " + Battle + "Btn_Right;show Ball;"
            + "click " + Battle + "Btn_Pause;show Ball;wait 1;show Ball;click " + Battle + "Btn_Pause;wait 0.2;show Ball");
        // Only bare show commands end in "> show\n", so shows[1] is the HUD 0.5 s into the run and
        // shows[2] the HUD another 0.5 s later.
        var shows = output.Split("> show\n");
        Assert.DoesNotContain("MainWnd", shows[1]);
        Assert.Contains("Slider 180/300", shows[1]);
        Assert.Contains("Txt_Lv \"等级：1\"", shows[1]);
        Assert.Contains("Txt_Add(Clone) \"20\"", shows[1]);
        Assert.Contains("Txt_GoldNum \"1\"", shows[1]);
        Assert.Contains("AudioSource.Play PlayTreeClip", output);
        Assert.Contains("xueshu1 (0.00, 0.50, 4.50)", output);
        Assert.Contains("nothing at xueshu1", output);
        Assert.Contains("Ball (0.00, 0.50, 7.80)", output);
        Assert.Contains("Camera (0.00, 6.00, -2.50)", output);
        Assert.Contains("penjian (0.00, 0.50, 4.50)", output);
        Assert.Contains("Txt_Lv \"等级：2\"", shows[2]);
        Assert.Contains("Txt_Score \"1M\"", shows[2]);
        Assert.Contains("Txt_ValueMax \"300\"", shows[2]);
        Assert.Contains("Txt_RollChangeShow [2]", shows[2]);
        Assert.Contains("AudioSource.Play PlayerAddlv", output);
        // The second Ball snapshot follows 0.2 s of holding Btn_Right, by which time x has gone
        // from 0.00 to 2.00.
        Assert.Contains("Ball (2.00, 0.50,", output.Split("> show Ball")[2]);
        // Snapshots 3 and 4 are taken just after pausing and 1 s later, so equal z means the ball
        // stood still. Snapshot 5 comes 0.2 s after unpausing and must be further on.
        Assert.Equal(Z(output, 3), Z(output, 4));
        Assert.True(Z(output, 5) > Z(output, 4));
    }

    [Fact]
    public void TapAreaAndHudStartARunToo()
    {
        var tap = Run.Game("wait 4;click UI/Canvas/MainWnd/03Start/Image;wait 0.1;show;show Ball");
        Assert.Contains("BattleWnd", tap);
        Assert.True(Z(tap, 1) > 1);
        var hud = Run.Game("wait 4;show WindowBase;click WindowBase/Canvas/Img_StartClick;wait 0.1;show WindowBase;show Ball");
        // WindowBase snapshot 1 is taken before the HUD click and 2 after it, so MainButton must
        // disappear once the run starts.
        Assert.Contains("MainButton", hud.Split("> show WindowBase")[1]);
        Assert.DoesNotContain("MainButton", hud.Split("> show WindowBase")[2]);
        Assert.True(Z(hud, 1) > 1);
    }

    [Fact]
    public void PropsAddExpDoubleItSlowAndReverse()
    {
        var output = Run.Game(Start + "wait 4.6;show Ball;show;wait 0.2;show Ball;wait 0.4;show Ball;wait 0.2;show Ball;wait 1.6;show Ball;show Camera;wait 5;show Camera");
        var lines = new[] { "经验成长当前经验10%", "经验翻倍", "撞击到减速道具", "撞击到反向道具" };
        // Each log line must first appear after the one before it, the same order as the test
        // name.
        for (int i = 1; i < lines.Length; i++) Assert.True(output.IndexOf(lines[i - 1]) < output.IndexOf(lines[i]));
        Assert.Matches("Txt_Add\\(Clone\\) \"(40|60)\"", output.Split("> show\n")[1]);
        // Snapshots 1 and 2 and snapshots 3 and 4 are both 0.2 s apart. The later span must cover
        // half the distance, rounded to one decimal: if z went 10.0 to 12.0, it must then move
        // 1.0.
        Assert.Equal((Z(output, 2) - Z(output, 1)) / 2, Z(output, 4) - Z(output, 3), 1);
        // Snapshot 5 is 1.6 s after snapshot 4, and a smaller z means the ball now runs backwards.
        Assert.True(Z(output, 5) < Z(output, 4));
        Assert.Contains("Main Camera2", output.Split("> show Camera")[1]);
        Assert.DoesNotContain("Main Camera2", output.Split("> show Camera")[2]);
    }

    [Fact]
    public void BiggerObstacleEndsTheRunAndAgainBanksTheCoins()
    {
        var output = Run.Game(Start + "wait 0.5;press " + Battle + "Btn_Left;wait 0.2;release " + Battle + "Btn_Left;wait 2.5;"
            + "show Camera;wait 0.1;show Camera;wait 1;show WindowBase;wait 1;show;click UI/Canvas/GameOverWnd/Btn_Double;show;"
            + "click UI/Canvas/GameOverWnd/Btn_Again;wait 4;show", "Diamond ammound=5\nAudioEnabled=1\n");
        // Only the order around the death log line is checked: the ad call and the vibrate come
        // before it, and the FucId 4 callback after it.
        var death = output.IndexOf("你死了");
        Assert.True(output.IndexOf("AndroidJavaObject.CallStatic WacthAD") < death);
        Assert.True(output.IndexOf("Handheld.Vibrate") < death);
        Assert.Contains("\"FucId\":4", output.Substring(death));
        var cameras = output.Split("> show Camera");
        Assert.NotEqual(cameras[1].Split('\n')[1], cameras[2].Split('\n')[1]);
        Assert.Contains("Text \"撞击死亡", output);
        var shows = output.Split("> show\n");
        Assert.DoesNotContain("BattleWnd", shows[1]);
        Assert.Contains("GameOverWnd\n    Text \"1\"", shows[1]);
        Assert.Contains("Text \"2\"", shows[2]);
        Assert.DoesNotContain("Btn_Double", shows[2]);
        // Gold 7 is the 5 seeded diamonds plus the doubled award of 2, and the same 7 is saved to
        // prefs.
        Assert.Contains("Txt_GoldNum \"7\"", shows[3]);
        Assert.Contains("Diamond ammound=7", Run.Prefs());
    }

    [Fact]
    public void EscapeQuitsAndSaves()
    {
        var output = Run.Game("wait 4;click UI/Canvas/MainWnd/02Setting/Btn_Setting;wait 0.1;key Escape;show", "Diamond ammound=9\nAudioEnabled=1\nNumberofgames=3\n");
        // The quit and save lines are logged together, and the final show never runs.
        Assert.Contains("Application.Quit\n保存", output);
        Assert.DoesNotContain("> show", output);
        Assert.Contains("Numberofgames=3", Run.Prefs());
        Assert.Contains("ShopAddCoin19=0", Run.Prefs());
    }
}
