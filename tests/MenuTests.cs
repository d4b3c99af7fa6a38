/*
 * Tests the menu windows through Run.Game click scripts, plus ConfigManager directly. Runs that
 * seed prefs and later reread them with Run.Prefs check that purchases and claimed awards persist:
 * a second run started from the first run's prefs must still show them. The config test builds its
 * own ConfigParser, so it needs no game run.
 */
using System.Collections.Generic;
using Xunit;

public class MenuTests
{
    const string Shop = "wait 4;click UI/Canvas/MainWnd/04Main/Btn_Shop;wait 0.3;";
    const string Exp = "UI/Canvas/ShopWnd/Img_db/Db_Shop/Trs_L/";

    [Fact]
    public void ShopSellsWhatTheDiamondsPayForAndRemembersIt()
    {
        // 250 seeded diamonds buy items 1002 and 1003, and the main menu then shows 50, so 200 was
        // spent.
        var output = Run.Game(Shop + "show;click " + Exp + "1002;click " + Exp + "1003;show;click UI/Canvas/ShopWnd/Img_db/Btn_Return;wait 0.3;show",
            "Diamond ammound=250\nAudioEnabled=1\n");
        // This splits on every show, but all shows here are bare, so indices follow the script: 1
        // the shop, 2 after buying, 3 the main menu.
        var shows = output.Split("> show");
        Assert.Contains("Text_1 \"成长 2 级\"", shows[1]);
        Assert.Contains("Trs_R\n          2001", shows[1]);
        Assert.Contains("Text \"50\"", shows[2]);
        // The bought 1002 leaves the list while 1003 stays, and a fresh run from the saved prefs
        // still omits 1002.
        Assert.DoesNotContain("1002", shows[2]);
        Assert.Contains("1003", shows[2]);
        Assert.Contains("Txt_Show2", shows[2]);
        Assert.Contains("Txt_GoldNum \"50\"", shows[3]);
        Assert.Contains("ShopAddExp1=1", Run.Prefs());

        var again = Run.Game(Shop + "show", Run.Prefs());
        Assert.DoesNotContain("1002", again.After("> show"));
        Assert.Contains("1001", again.After("> show"));
    }

    [Fact]
    public void ReachedAchievementIsClaimedOnceForItsAward()
    {
        // This short run only turns the seeded counters into saved prefs, which seed the next run.
        Run.Game("wait 0.1", "Diamond ammound=10\nNumberofskins=600\nNumberofgames=42\n");
        var rows = "UI/Canvas/AchWnd/Img_db/Scroll View/Viewport/Content/Img_Db(Clone)/";
        var output = Run.Game("wait 4;click UI/Canvas/MainWnd/04Main/Btn_Ach;wait 0.3;show;click " + rows + "Btn_kelingqu;wait 0.3;show", Run.Prefs());
        var shows = output.Split("> show");
        Assert.Contains("Text \"42/10000\"", shows[1]);
        // The skin counter 600 passes its target 500, so that row offers the claim button, and
        // claiming raises the 10 seeded diamonds to 60.
        Assert.Matches("\"600/500\"\\s+Btn_kelingqu", shows[1]);
        Assert.Matches("\"600/500\"\\s+Btn_yilingqu", shows[2]);
        Assert.Contains("Txt_GoldNum \"60\"", shows[2]);

        var again = Run.Game("wait 4;click UI/Canvas/MainWnd/04Main/Btn_Ach;wait 0.3;show;click UI/Canvas/AchWnd/Img_db/Btn_Return;wait 0.3;show", Run.Prefs());
        // The claim persists: a new run from the saved prefs shows the row as already claimed.
        Assert.Matches("\"600/500\"\\s+Btn_yilingqu", again.Split("> show")[1]);
        Assert.Contains("MainWnd", again.After("> show"));
    }

    [Fact]
    public void RankListShowsTheDiamonds()
    {
        var output = Run.Game("wait 4;click UI/Canvas/MainWnd/04Main/Btn_RankList;wait 0.3;show;click UI/Canvas/RanListWnd/Img_db/Btn_Return;wait 0.3;show",
            "Diamond ammound=77\n");
        Assert.Contains("Image (1)\n              Text \"77\"", output.Split("> show")[1]);
        Assert.Contains("MainWnd", output.After("> show"));
    }

    [Fact]
    public void ConfigAnswersBornPointsAndModels()
    {
        ConfigManager.instance.Initialize(new ConfigParser());
        Assert.Equal(new[] { 1, 2 }, ConfigManager.instance.GetBornPoints(1001).Keys);
        // An unknown id gives an empty map from GetBornPoints, but GetModelCfg throws for one.
        Assert.Empty(ConfigManager.instance.GetBornPoints(999));
        Assert.Equal("shu", ConfigManager.instance.GetModelCfg(2).ModelName);
        Assert.Throws<KeyNotFoundException>(() => ConfigManager.instance.GetModelCfg(99));
        Assert.Equal(CollectType.fangzi, ConfigManager.instance._levelCfgs[1021].CollectType);
    }
}
