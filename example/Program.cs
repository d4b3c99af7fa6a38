/*
 * The start program: it does the host's part. It builds each scene's objects when the scene
 * loads, loads Start, then reads a player's commands from standard input (see README.md).
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads one command per line from standard input: key, send, click, press and release queue input
/// and then run exactly one frame, wait runs frames, and show only prints.
/// </summary>
static class Program
{
    static void Main()
    {
        // Invariant culture on all threads, so parsed floats and printed positions use a dot as
        // the decimal separator on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Hooked before the first load, or the Start scene's objects would never be built.
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
        SceneManager.LoadScene("Start");
        Engine.Frame();
        string line;
        // Ends on the quit command, at end of input, or once the game has asked to quit; Shutdown
        // runs after any of these.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // Splits at the first space only: "send Obj M a b" gives the command send and the
            // argument "Obj M a b".
            var words = line.Split(new[] { ' ' }, 2);
            var arg = words.Length > 1 ? words[1] : "";
            if (words[0] == "quit") break;
            else if (words[0] == "wait") Wait(float.Parse(arg, CultureInfo.InvariantCulture));
            else if (words[0] == "show") Show(arg.Length > 0 ? arg : "UI/Canvas");
            else if (words[0] == "key") Frame(() => Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg)));
            else if (words[0] == "send")
            {
                // Here "Obj M a b" gives object Obj, method M and the string "a b"; without a
                // third part the string is empty.
                var parts = arg.Split(new[] { ' ' }, 3);
                Frame(() => Engine.SendMessage(parts[0], parts[1], parts.Length > 2 ? parts[2] : ""));
            }
            else if (words[0] == "click" || words[0] == "press" || words[0] == "release")
            {
                // Looked up before the frame, so a path with no active object prints a message and
                // runs no frame.
                var go = Engine.Find(arg);
                if (go == null) { Console.WriteLine("no active object at " + arg); continue; }
                Frame(() =>
                {
                    if (words[0] == "click") Engine.Click(go);
                    else if (words[0] == "press") Engine.Press(go);
                    else Engine.Release(go);
                });
            }
            else Console.WriteLine("unknown command: " + words[0]);
        }
        Engine.Shutdown();
    }

    /// <summary>
    /// Input queued on Engine is applied at the start of the next Frame call, so queueing and then
    /// running one frame applies it now.
    /// </summary>
    static void Frame(Action input)
    {
        input();
        Engine.Frame();
    }

    static void Wait(float seconds)
    {
        // For example, wait 0.5 runs 0.5 / 0.02 = 25 frames, or fewer if the game quits meanwhile.
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.QuitRequested; i++) Engine.Frame();
    }

    static void Show(string path)
    {
        var go = Engine.Find(path);
        if (go == null) { Console.WriteLine("nothing at " + path); return; }
        Show(go.transform, 0, path.Split('/').Contains("Canvas"));
    }

    static void Show(Transform t, int depth, bool inCanvas)
    {
        // Once under an object named Canvas, every descendant counts as UI and prints no position.
        inCanvas |= t.name == "Canvas";
        var line = new string(' ', depth * 2) + t.name;
        var text = t.GetComponent<Text>();
        if (text) line += " \"" + text.text + "\"";
        var slider = t.GetComponent<Slider>();
        if (slider) line += " " + slider.value + "/" + slider.maxValue;
        var image = t.GetComponent<Image>();
        if (image && image.sprite) line += " [" + image.sprite.name + "]";
        if (!inCanvas) line += " " + t.position;
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), depth + 1, inCanvas);
    }
}
