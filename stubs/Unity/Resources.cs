/*
 * Stand-in for Unity's Resources: reads the output folder's Resources/. An .xml file gives a
 * TextAsset, a .png a Sprite named after the file, and a .prefab (plain text: a "# ..." line, then
 * "path: Component Component" a line, an empty path for the root, "inactive" for an object that
 * starts off) a GameObject that stays out of the scene until instantiated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var asset)) return asset;
            var file = Path.Combine(Folder, path);
            if (File.Exists(file + ".xml")) asset = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".xml") };
            else if (File.Exists(file + ".png")) asset = new Sprite { name = Path.GetFileName(path) };
            else if (File.Exists(file + ".prefab")) asset = Prefab(Path.GetFileName(path), File.ReadAllLines(file + ".prefab"));
            else return null;
            loaded[path] = asset;
            return asset;
        }

        static GameObject Prefab(string name, string[] lines)
        {
            var root = new GameObject(name, false);
            foreach (var line in lines.Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                int colon = line.IndexOf(':');
                var path = line.Substring(0, colon).Trim();
                var go = root;
                if (path.Length > 0)
                    foreach (var part in path.Split('/'))
                    {
                        var child = go.transform.Find(part);
                        if (child is null)
                        {
                            child = new GameObject(part, false).transform;
                            child.parent = go.transform;
                            go.transform.children.Add(child);
                        }
                        go = child.gameObject;
                    }
                foreach (var word in line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (word == "inactive") go.SetActive(false);
                    else Engine.Attach(go, ComponentType(word));
                }
            }
            return root;
        }

        static Type ComponentType(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var full in new[] { name, "UnityEngine." + name, "UnityEngine.UI." + name })
                {
                    var type = assembly.GetType(full);
                    if (type != null && typeof(Component).IsAssignableFrom(type)) return type;
                }
            throw new InvalidOperationException("Unknown component in prefab: " + name);
        }
    }
}
