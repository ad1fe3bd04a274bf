// Stand-in for Unity's PlayerPrefs (a key=value text file in the working folder), Resources
// (level files beside the program) and TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> data;

        private static Dictionary<string, int> Data
        {
            get
            {
                if (data != null)
                    return data;
                data = new Dictionary<string, int>();
                if (File.Exists(FileName))
                {
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        int i = line.LastIndexOf('=');
                        if (i > 0 && int.TryParse(line.Substring(i + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                            data[line.Substring(0, i)] = value;
                    }
                }
                return data;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out int value) ? value : defaultValue;

        /// <summary>
        /// Each SetInt writes the file at once, unlike Unity, which writes to disk only on Save or
        /// when the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Data[key] = value;
            Save();
        }

        public static bool HasKey(string key) => Data.ContainsKey(key);

        public static void DeleteAll()
        {
            Data.Clear();
            Save();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in Data)
                lines.Add(kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture));
            File.WriteAllLines(FileName, lines);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        // Reads Resources/<path>.json beside the program; null when there is none.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            // Any T that cannot hold a TextAsset gives null here, unlike Unity, which loads other
            // asset types too.
            if (!typeof(T).IsAssignableFrom(typeof(TextAsset)) || !File.Exists(file))
                return null;
            return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
        }
    }
}
