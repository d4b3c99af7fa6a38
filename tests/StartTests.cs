/*
 * End-to-end tests start the game through Run.Game with semicolon-separated commands and optional
 * PlayerPrefs text, then check the echoed output and the saved prefs file. The last test calls the
 * game assembly's triangulator through the extern alias.
 */
extern alias game;
using Poly2Tri;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsLogoThenMenuWithSavedDiamonds()
    {
        var output = Run.Game("wait 0.1;show;wait 4;show", "Diamond ammound=120\nAudioEnabled=1\n");
        // Everything before the "> wait 4" echo is the logo phase.
        var logo = output.Substring(0, output.IndexOf("> wait 4"));
        Assert.Contains("LogoWnd", logo);
        var menu = output.After("> show");
        Assert.Contains("Txt_GoldNum \"120\"", menu);
        Assert.DoesNotContain("LogoWnd", menu);
        Assert.Contains("AudioSource.Play MainMusic", logo);
        var afterLogo = output.After("> wait 4");
        // GameStartClip must appear after the wait and before MainMusic in that slice; a missing
        // clip gives -1 and falls below the range.
        Assert.InRange(afterLogo.IndexOf("AudioSource.Play GameStartClip"), 0, afterLogo.IndexOf("AudioSource.Play MainMusic"));
    }

    [Fact]
    public void SettingsToggleThePanelSoundAndVibration()
    {
        var output = Run.Game("wait 4;click UI/Canvas/MainWnd/02Setting/Btn_Setting;show;"
            + "click UI/Canvas/MainWnd/02Setting/Obj_Setting/Btn_Music;click UI/Canvas/MainWnd/02Setting/Obj_Setting/Btn_Vibration;show;"
            + "click UI/Canvas/MainWnd/02Setting/Btn_Setting;show", "Diamond ammound=0\nAudioEnabled=0\n");
        // Each "> show" echo starts a new part, so parts[1] also holds the music and vibration
        // clicks, and parts[3] holds the closing click.
        var parts = output.Split("> show");
        // Saved AudioEnabled=0 means nothing plays before the first show.
        Assert.DoesNotContain("AudioSource.Play", parts[0]);
        Assert.Matches("Obj_Setting\\s+Btn_Music\\s+Image_Close", parts[1]);
        Assert.Contains("AudioSource.Play MainMusic", parts[1]);
        Assert.Matches("Btn_Music\\s+Image_Open\\s+Btn_Vibration\\s+Image_Close", parts[2]);
        Assert.DoesNotContain("Obj_Setting", parts[3]);
        // Turning music on from the saved 0 writes AudioEnabled=1.
        Assert.Contains("AudioEnabled=1", Run.Prefs());
    }

    [Fact]
    public void SoundOffIsSaved()
    {
        // With no prefs file, audio starts enabled, so this single music click turns it off.
        var output = Run.Game("wait 4;click UI/Canvas/MainWnd/02Setting/Btn_Setting;click UI/Canvas/MainWnd/02Setting/Obj_Setting/Btn_Music");
        Assert.Contains("AudioSource.Stop MainMusic", output);
        Assert.Contains("AudioEnabled=0", Run.Prefs());
    }

    [Fact]
    public void FirstRunWritesTheDefaults()
    {
        Run.Game("wait 0.1");
        Assert.Contains("Diamond ammound=0", Run.Prefs());
        Assert.Contains("AudioEnabled=1", Run.Prefs());
    }

    [Fact]
    public void SquareTriangulatesIntoTwoTriangles()
    {
        var square = new Polygon(new[] { new PolygonPoint(0, 0), new PolygonPoint(1, 0), new PolygonPoint(1, 1), new PolygonPoint(0, 1) });
        game::Poly2Tri.P2T.Triangulate(square);
        Assert.Equal(2, square.Triangles.Count);
    }
}
