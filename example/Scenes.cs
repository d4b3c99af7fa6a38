/*
 * The objects that each scene holds, built by the start program when the scene loads, as a Unity
 * scene file would hold them: just the objects that the scripts use.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds by hand the objects of the three scenes that the scripts run in; Build receives each
/// loaded scene's name, and any other name builds nothing.
/// </summary>
static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "Start") BuildStart();
        else if (scene == "Main") BuildMain();
        else if (scene == "LevelBattle") BuildLevelBattle();
    }

    /// <summary>
    /// SetParent with false keeps local values, so position is local to the parent, or the world
    /// position for a root.
    /// </summary>
    static GameObject Make(string name, Vector3 position, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        return go;
    }

    static void BuildStart()
    {
        var advert = Make("AdvertTool(Instance)", Vector3.zero);
        advert.AddComponent<SDKTool>();
        advert.AddComponent<WwwTool>();
        advert.AddComponent<WatchAD>();

        var loop = Make("GameLoop", Vector3.zero);
        // Both sources sit on one object, so they are handed to the manager directly; a lookup by
        // type could not tell them apart.
        var music = loop.AddComponent<AudioSource>();
        var effect = loop.AddComponent<AudioSource>();
        loop.AddComponent<GameLoop>();
        var audio = loop.AddComponent<AudioManager>();
        audio.musicPlayer = music;
        audio.effectPlayer = effect;
        // Gives every public AudioClip field of the manager a clip named after the field, so each
        // sound that plays is printed by that name.
        foreach (var field in typeof(AudioManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.FieldType == typeof(AudioClip)) field.SetValue(audio, new AudioClip { name = field.Name });
        // Must follow the loop above, which is where MainMusic gets its clip.
        music.clip = audio.MainMusic;

        var ui = Make("UI", Vector3.zero);
        Make("Canvas", Vector3.zero, ui.transform);
        Make("UICamera", Vector3.zero, ui.transform).AddComponent<Camera>();
    }

    /// <summary>
    /// A tagged object with a collider; with the stub's sphere colliders its hit radius is 0.5 x
    /// scale, so the Door below, at scale 60, reaches 30 units.
    /// </summary>
    static GameObject Thing(string name, string tag, Vector3 position, float scale = 1f)
    {
        var go = Make(name, position);
        go.tag = tag;
        go.transform.localScale = Vector3.one * scale;
        go.AddComponent<Collider>();
        return go;
    }

    // The ball with its model, and the camera that follows it.
    static void BuildBall()
    {
        var ball = Make("Ball", new Vector3(0, 0.5f, 0));
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        var model = Make("Ball1", Vector3.zero, ball.transform);
        model.AddComponent<MeshRenderer>().enabled = false;
        model.AddComponent<dispersePixels>();
        ball.AddComponent<RollController>();

        var camera = Make("Camera", new Vector3(0, 6, -10));
        camera.AddComponent<CameraFollow>().target = ball.transform;
        foreach (var name in new[] { "Main Camera", "Main Camera2" })
        {
            var view = Make(name, Vector3.zero, camera.transform);
            view.tag = "MainCamera";
            view.AddComponent<Camera>();
            // Only Main Camera stays active, so Camera.main, which skips inactive objects,
            // resolves to it.
            view.SetActive(name == "Main Camera");
        }
    }

    static void BuildMain()
    {
        BuildBall();
        Make("Plane", new Vector3(0, 0, -50));
        for (int i = 1; i <= 3; i++) Thing("C_" + i, "Z_" + i, new Vector3(5 * i, 0.5f, -50));
        Make("Trs_Plan", Vector3.zero).AddComponent<CreatePlan>();
        // Fifteen objects tagged Z_1 in a row along the track, from z 4.5 to z 11.5 in steps of
        // 0.5.
        for (int i = 1; i <= 15; i++) Thing("xueshu" + i, "Z_1", new Vector3(0, 0.5f, 4 + 0.5f * i));
        var props = new[] { 50, 140, 60, 120 };
        for (int i = 0; i < 4; i++) Thing("DJ_" + (i + 1), "DJ_" + (i + 1), new Vector3(0, 0.5f, props[i]));
        Make("Trs_End", new Vector3(0, 0, 400));
        // Instantiate appends (Clone) to the name, so the copy is renamed to answer to the plain
        // name.
        var hud = Object.Instantiate(Resources.Load<GameObject>("WindowBase"));
        hud.name = "WindowBase";
    }

    static void BuildLevelBattle()
    {
        BuildBall();
        var kinds = new[] { "ren", "shu", "fangzi" };
        // i / 3 picks the kind and i % 3 + 1 its number: i = 0 gives ren1 tagged GK_ren at z 10,
        // and i = 8 gives fangzi3 tagged GK_fangzi at z 26.
        for (int i = 0; i < 9; i++) Thing(kinds[i / 3] + (i % 3 + 1), "GK_" + kinds[i / 3], new Vector3(0, 0.5f, 10 + 2 * i));
        Thing("Door", "Z_4", new Vector3(0, 0.5f, 72), 60);
        Make("Trs_End", new Vector3(0, 0, 600));
    }
}
