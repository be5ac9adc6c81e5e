// Stand-in for the engine's PlayerPrefs (not the real engine): saved values, in memory and, when FilePath is set, in that file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string filePath;

        // Not in the engine: the file the values live in (null: memory only). Setting it loads that
        // file; every Set and DeleteAll writes it. One line a value:
        // type (i or s), tab, key, tab, value, with \ , tab and line breaks escaped.
        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                values.Clear();
                if (filePath == null || !File.Exists(filePath))
                {
                    return;
                }
                foreach (string line in File.ReadAllLines(filePath).Where(l => l.Length > 0))
                {
                    string[] parts = line.Split('\t');
                    string text = Unescape(parts[2]);
                    values[Unescape(parts[1])] = parts[0] == "i" ? int.Parse(text, CultureInfo.InvariantCulture) : (object)text;
                }
            }
        }

        // A value of another type counts as missing, as in the engine.
        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (filePath == null)
            {
                return;
            }
            File.WriteAllLines(filePath, values.Select(p => (p.Value is int ? "i" : "s") + "\t"
                + Escape(p.Key) + "\t" + Escape(System.Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            var result = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\')
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
