// Stand-in of the Unity 4 engine for this project: PlayerPrefs kept in a text file whose path the host sets
// (one "key<TAB>type<TAB>value" line per key, backslash-escaped), written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Prefs live in memory and the whole host-set file is rewritten on every SetInt or SetString,
    /// unlike Unity, which writes them to disk only on PlayerPrefs.Save or when the application
    /// quits.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static string path;
        static readonly Dictionary<string, KeyValuePair<char, string>> prefs = new Dictionary<string, KeyValuePair<char, string>>();

        internal static void Open(string file)
        {
            path = file;
            prefs.Clear();
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var f = line.Split('\t');
                if (f.Length == 3 && f[1].Length == 1) prefs[Unescape(f[0])] = new KeyValuePair<char, string>(f[1][0], Unescape(f[2]));
            }
        }

        static void Set(string key, char type, string value)
        {
            prefs[key] = new KeyValuePair<char, string>(type, value);
            var sb = new StringBuilder();
            foreach (var kv in prefs) sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.Key).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
            File.WriteAllText(path, sb.ToString());
        }
        static string Get(string key, char type)
        {
            KeyValuePair<char, string> v;
            return prefs.TryGetValue(key, out v) && v.Key == type ? v.Value : null;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                var c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
