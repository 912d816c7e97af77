// Stand-in for the Unity engine's PlayerPrefs (Unity 4.x/5.0 API): int and string settings by key, kept in
// memory and, when Host.PlayerPrefsFile is set, in that file (read on first use, written on every change), so a
// setting survives the next start. File format: one line per key, "i|s <TAB> key <TAB> value", key and value
// URL-escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static bool loaded;
        static string loadedFrom;

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v = Get(key);
            return v is int ? (int)v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            string v = Get(key) as string;
            return v ?? defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Get(key) != null;
        }

        public static void DeleteKey(string key)
        {
            lock (values)
            {
                Load();
                if (values.Remove(key)) Write();
            }
        }

        public static void DeleteAll()
        {
            lock (values)
            {
                Load();
                values.Clear();
                Write();
            }
        }

        /// <summary>
        /// Only rewrites the file from memory, and does nothing without Host.PlayerPrefsFile;
        /// unlike Unity's Save, nothing waits for it, as every Set and Delete already writes.
        /// </summary>
        public static void Save()
        {
            lock (values)
            {
                Load();
                Write();
            }
        }

        /// Forgets the values in memory (Host.Reset); a PlayerPrefsFile is read again on next use.
        internal static void ClearMemory()
        {
            lock (values)
            {
                values.Clear();
                loaded = false;
                loadedFrom = null;
            }
        }

        static object Get(string key)
        {
            lock (values)
            {
                Load();
                object v;
                return key != null && values.TryGetValue(key, out v) ? v : null;
            }
        }

        static void Set(string key, object value)
        {
            lock (values)
            {
                Load();
                values[key] = value;
                // Each change is written to the file at once, unlike Unity, which keeps changes in
                // memory until Save or application quit.
                Write();
            }
        }

        static void Load()
        {
            string file = Host.PlayerPrefsFile;
            if (loaded && loadedFrom == file) return;
            loaded = true;
            loadedFrom = file;
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Uri.UnescapeDataString(parts[1]);
                string text = Uri.UnescapeDataString(parts[2]);
                int i;
                if (parts[0] == "i" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i;
                else if (parts[0] == "s") values[key] = text;
            }
        }

        static void Write()
        {
            string file = Host.PlayerPrefsFile;
            if (string.IsNullOrEmpty(file)) return;
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values)
            {
                sb.Append(kv.Value is int ? "i" : "s").Append('\t')
                  .Append(Uri.EscapeDataString(kv.Key)).Append('\t')
                  .Append(Uri.EscapeDataString(kv.Value is int ? ((int)kv.Value).ToString(CultureInfo.InvariantCulture) : (string)kv.Value)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
        }
    }
}
