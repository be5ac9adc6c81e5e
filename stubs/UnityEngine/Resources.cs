// Stand-in for the engine's Resources (not the real engine): text files under the program's Resources folder, and prefabs the host registers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // Where Load finds <path>.json or <path>.txt.
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Not in the engine: makes prefab (with its children) an asset under path: out of the scene, with
        // no life cycle, Update or collisions, not found by GameObject.Find, kept across scene loads.
        // Build it inside Engine.Build, so that it is never woken.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            foreach (GameObject go in Engine.Hierarchy(prefab))
            {
                go.isAsset = true;
                Engine.objects.Remove(go);
            }
            prefabs[path] = prefab;
        }

        // A registered prefab, else a TextAsset from a .json or .txt file, else null (sprites, sounds...).
        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out GameObject prefab))
            {
                return prefab;
            }
            foreach (string extension in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(root, path + extension);
                if (File.Exists(file))
                {
                    return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
