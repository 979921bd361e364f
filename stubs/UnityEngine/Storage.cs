// Stand-in for Unity's engine API: PlayerPrefs and Resources.
// PlayerPrefs lives in a JSON file: the PLAYERPREFS_FILE environment variable, or playerprefs.json in the
// working folder. Save writes it; the first read loads it. Resources are the files under Resources/ beside
// the program, one object per file, named after it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
    public static class PlayerPrefs {
        class Store {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json"; }
        }

        static Store Loaded {
            get { return store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store(); }
        }

        internal static void Unload() {
            store = null;
        }

        public static int GetInt(string key, int defaultValue = 0) {
            return Loaded.Ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "") {
            return Loaded.Strings.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            Loaded.Strings.Remove(key);
            Loaded.Ints[key] = value;
        }

        public static void SetString(string key, string value) {
            Loaded.Ints.Remove(key);
            Loaded.Strings[key] = value;
        }

        public static bool HasKey(string key) {
            return Loaded.Ints.ContainsKey(key) || Loaded.Strings.ContainsKey(key);
        }

        public static void Save() {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Loaded));
        }
    }

    public static class Resources {
        public static Object[] LoadAll(string path, Type systemTypeInstance) {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) {
                return new Object[0];
            }
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select(file => {
                // Each file becomes a new blank instance of the requested type, named after the
                // file, whatever the file holds; Unity instead loads the asset itself and returns
                // only assets of that type.
                var loaded = (Object)Activator.CreateInstance(systemTypeInstance);
                loaded.name = Path.GetFileNameWithoutExtension(file);
                return loaded;
            }).ToArray();
        }
    }
}
