/*
 * The objects that each scene holds, built by the start program when the scene loads, as a Unity
 * scene file would hold them: just the objects that the scripts use.
 */
using System.Reflection;
using UnityEngine;

static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "Start") BuildStart();
    }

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
        var music = loop.AddComponent<AudioSource>();
        var effect = loop.AddComponent<AudioSource>();
        loop.AddComponent<GameLoop>();
        var audio = loop.AddComponent<AudioManager>();
        audio.musicPlayer = music;
        audio.effectPlayer = effect;
        foreach (var field in typeof(AudioManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.FieldType == typeof(AudioClip)) field.SetValue(audio, new AudioClip { name = field.Name });

        var ui = Make("UI", Vector3.zero);
        Make("Canvas", Vector3.zero, ui.transform);
        Make("UICamera", Vector3.zero, ui.transform).AddComponent<Camera>();
    }
}
