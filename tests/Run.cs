using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Runs the built start program in a fresh folder, feeds it commands and returns what it printed.
static class Run
{
    public static string Game(string commands, string prefs = null, string proxy = null)
    {
        var dir = Directory.CreateTempSubdirectory("snowball").FullName;
        if (prefs != null) File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true,
        };
        info.Environment["http_proxy"] = proxy ?? "";
        using var p = Process.Start(info);
        p.StandardInput.Write(commands.Replace(";", "\n"));
        p.StandardInput.Close();
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        LastPrefs = Path.Combine(dir, "PlayerPrefs.txt");
        Assert.DoesNotContain("Exception", output);
        Assert.DoesNotContain("no active object", output);
        return output;
    }

    public static string LastPrefs;

    public static string Prefs() { return File.ReadAllText(LastPrefs); }

    // What the output holds after the last line that starts with from.
    public static string After(this string output, string from) { return output.Substring(output.LastIndexOf(from)); }
}
