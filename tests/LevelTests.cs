/*
 * Plays the first level from the level list and checks the snapshots and the saved prefs. Level
 * opens the list after the 4 s menu wait, and Row is the path of the cloned level row whose
 * buttons both tests click. A won level saves level0=2 and makes its award claimable from the
 * list. A wall hit ends the level, leaves level0=0 and returns to the menu through Again.
 */
using Xunit;

public class LevelTests
{
    const string Row = "UI/Canvas/SelectLevelWnd/Img_db/Scroll View/Viewport/Content/Db_ChoseLevel(Clone)/";
    const string Level = "wait 4;click UI/Canvas/MainWnd/04Main/Btn_Level;wait 0.3;";

    [Fact]
    public void LevelWonIsSavedAndItsAwardClaimedFromTheList()
    {
        var output = Run.Game(Level + "show;click " + Row + "Btn_Start;wait 1;show;show Ball;wait 1.5;show Ball;wait 3;show;"
            + "click UI/Canvas/LevelSuccessWnd/Btn_Again;wait 0.5;show;click " + Row + "Btn_KeLingQu;wait 0.3;show;"
            + "click UI/Canvas/SelectLevelWnd/Img_db/Btn_Return;wait 0.3;show", "Diamond ammound=5\nAudioEnabled=1\n");
        var shows = output.Split("> show\n");
        // The first row must list, in order, the level title, its goal, an image, the award 50 and
        // its start button.
        Assert.Matches("Text \"第一关\"\\s+Text \"撞倒3个人偶\"\\s+Image\\s+Text \"50\"\\s+Btn_Start", shows[1]);
        Assert.Contains("第三关", shows[1]);
        Assert.DoesNotContain("SelectLevelWnd", shows[2]);
        Assert.Contains("Txt_Mb \"目标：3\"\n    Txt_CollectShow \"0\"", shows[2]);
        // The ball starts a level at the origin, unlike an endless run.
        Assert.Contains("Ball (0.00, 0.50, 0.00)", output);
        Assert.Contains("Txt_CollectShow \"3\"", shows[3]);
        Assert.Contains("LevelSuccessWnd\n    Text \"+50\"", shows[3]);
        // After Again the row's award sits next to the claim button instead of the start button.
        Assert.Matches("Text \"50\"\\s+Btn_KeLingQu", shows[4]);
        // 55 is the 5 seeded diamonds plus the 50 award claimed from the row.
        Assert.Contains("Txt_GoldNum \"55\"", shows[5]);
        Assert.DoesNotContain("第一关", shows[5]);
        Assert.Contains("MainWnd", shows[6]);
        Assert.Contains("level0=2", Run.Prefs());
    }

    [Fact]
    public void WallEndsTheLevelAndAgainReturnsToTheMenu()
    {
        // The left button is held for 0.3 s, 2.1 s into the level, and the wait of 6 s leaves time
        // for the wall hit to end it.
        var output = Run.Game(Level + "click " + Row + "Btn_Start;wait 2.1;press UI/Canvas/LevelWnd/Btn_Left;wait 0.3;"
            + "release UI/Canvas/LevelWnd/Btn_Left;wait 6;show;click UI/Canvas/GameOverLevelWnd/Btn_Again;wait 4;show");
        var shows = output.Split("> show\n");
        Assert.Contains("Txt_CollectShow \"0\"", shows[1]);
        Assert.Contains("GameOverLevelWnd", shows[1]);
        Assert.Contains("AudioSource.Play PlayChengQiangClip", output);
        Assert.Contains("MainWnd", shows[2]);
        Assert.DoesNotContain("LevelWnd", shows[2]);
        Assert.Contains("level0=0", Run.Prefs());
    }
}
