// Stand-in for Unity's PlayerPrefs: kept in memory, and saved to a file when the host names one.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;

        /// <summary>Clears the prefs, then loads them from the file when there is one; null keeps them in memory only.</summary>
        public static void UseFile(string path)
        {
            file = path;
            prefs.Clear();
            if (path == null || !File.Exists(path))
                return;
            foreach (string[] entry in File.ReadAllLines(path).Select(line => line.Split('\t')))
            {
                if (entry[1] == "int")
                    prefs[entry[0]] = int.Parse(entry[2], CultureInfo.InvariantCulture);
                else if (entry[1] == "float")
                    prefs[entry[0]] = float.Parse(entry[2], CultureInfo.InvariantCulture);
                else
                    prefs[entry[0]] = entry[2];
            }
        }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out var v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out var v) && v is string s ? s : ""; }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }

        /// <summary>
        /// Each Set, and DeleteAll too, writes the file at once when one is named, whereas Unity
        /// keeps changes in memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            prefs[key] = value;
            Save();
        }
    }
}
