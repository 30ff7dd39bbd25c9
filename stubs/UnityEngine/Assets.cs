// Stand-in for the Unity engine: asset types, Resources (data files and host-registered objects) and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public int renderQueue = 2000;
        public Material() { }
        public Material(Material source)
        {
            name = source.name; color = source.color; mainTexture = source.mainTexture; renderQueue = source.renderQueue;
        }
        /// <summary>
        /// Both arguments are ignored here, while Unity's Material.SetFloat sets the named shader
        /// property.
        /// </summary>
        public void SetFloat(string propertyName, float value) { }
    }

    public class AsyncOperation
    {
        public bool isDone => true;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
        public static string Root = Path.Combine(System.AppContext.BaseDirectory, "Resources");
        public static void Register(string path, Object obj) => registry[path] = obj;

        public static Object Load(string path)
        {
            string file = Path.Combine(Root, path + ".txt");
            string name = Path.GetFileName(path);
            if (File.Exists(file)) return new TextAsset { name = name, text = File.ReadAllText(file) };
            if (registry.TryGetValue(path, out var o)) return o;
            // A path with neither a data file nor a registered object gives an empty Texture2D
            // named after the path's last part in this stub, unlike Unity, which gives null.
            return new Texture2D { name = name };
        }

        /// <summary>
        /// This does nothing and is finished at once, while Unity unloads unreferenced assets over
        /// later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, (char type, string value)> prefs = new Dictionary<string, (char, string)>();
        static string path = "game.prefs";
        internal static bool loaded;
        public static string FilePath { get => path; set { path = value; loaded = false; } }

        static Dictionary<string, (char type, string value)> Prefs
        {
            get
            {
                if (loaded) return prefs;
                loaded = true;
                prefs.Clear();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var f = line.Split('\t');
                        if (f.Length == 3 && f[1].Length == 1) prefs[Unescape(f[0])] = (f[1][0], Unescape(f[2]));
                    }
                return prefs;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        // Lines: key TAB type (i, f or s) TAB value, with \ \t \n \r escaped.
        public static void Save()
        {
            var b = new StringBuilder();
            foreach (var kv in Prefs) b.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.type).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
            File.WriteAllText(path, b.ToString());
        }

        /// <summary>
        /// Each set writes the whole file at once here, while Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, char type, string value) { Prefs[key] = (type, value); Save(); }
        static string Get(string key, char type) => Prefs.TryGetValue(key, out var v) && v.type == type ? v.value : null;

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) => Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }
}
