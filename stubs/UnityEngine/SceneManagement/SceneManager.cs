// Stand-in for the engine's SceneManager (not the real engine): scenes are builders the host registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<(AsyncOperation op, string name)> loads = new List<(AsyncOperation, string)>();

        // Not in the engine: the code that makes the scene's objects, as the scene file would.
        public static void Register(string name, Action build)
        {
            builders[name] = build;
        }

        // Destroys every object not kept with DontDestroyOnLoad, then builds the scene inside Engine.Build.
        public static void LoadScene(string name)
        {
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in Engine.objects.Where(g => g.transform.parent is null && !g.dontDestroyOnLoad).ToList())
            {
                Engine.DestroyNow(go);
            }
            Engine.Build(build);
        }

        // Loads at the start of the fourth frame (progress 0.3, 0.6, 0.9 before), then isDone.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            loads.Add((op, sceneName));
            return op;
        }

        internal static void Step()
        {
            foreach ((AsyncOperation op, string name) load in loads.ToArray())
            {
                if (load.op.progress < 0.9f)
                {
                    load.op.progress = Math.Min(0.9f, load.op.progress + 0.3f);
                    continue;
                }
                loads.Remove(load);
                LoadScene(load.name);
                load.op.progress = 1f;
                load.op.isDone = true;
            }
        }

        internal static void Reset()
        {
            loads.Clear();
        }
    }
}
