// Stand-in for the engine's RemoteSettings service (not the real engine): values from a local JSON file that the host names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static event Action Updated;

        // 0 for a key that is not there.
        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out float v) ? v : 0f;
        }

        // Not in the engine: reads a JSON object of key -> number, then raises Updated.
        public static void Load(string path)
        {
            using (JsonDocument json = JsonDocument.Parse(File.ReadAllText(path)))
            {
                foreach (JsonProperty p in json.RootElement.EnumerateObject())
                {
                    values[p.Name] = p.Value.GetSingle();
                }
            }
            Updated?.Invoke();
        }

        internal static void Reset()
        {
            values.Clear();
            Updated = null;
        }
    }
}
