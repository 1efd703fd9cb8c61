/*
 * Stand-in for Unity's PlayerPrefs: ints, floats and strings kept in PlayerPrefs.json in the working
 * directory (Unity keeps them per device), loaded on first use and written on each Set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// The file's shape: one table per value type, as Unity keeps the type of each key.
        /// </summary>
        private class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store m_store;
        private static string m_path;

        private static Store Prefs
        {
            get
            {
                if (m_store == null)
                {
                    Reload();
                }
                return m_store;
            }
        }

        /// <summary>
        /// For the host: reads PlayerPrefs.json in the current working directory again.
        /// </summary>
        public static void Reload()
        {
            m_path = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.json");
            m_store = File.Exists(m_path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(m_path)) : new Store();
        }

        public static bool HasKey(string key)
        {
            return Prefs.Ints.ContainsKey(key) || Prefs.Floats.ContainsKey(key) || Prefs.Strings.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Prefs.Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return Prefs.Floats.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Prefs.Strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Remove(key);
            Prefs.Ints[key] = value;
            Write();
        }

        public static void SetFloat(string key, float value)
        {
            Remove(key);
            Prefs.Floats[key] = value;
            Write();
        }

        public static void SetString(string key, string value)
        {
            Remove(key);
            Prefs.Strings[key] = value ?? string.Empty;
            Write();
        }

        private static void Remove(string key)
        {
            Prefs.Ints.Remove(key);
            Prefs.Floats.Remove(key);
            Prefs.Strings.Remove(key);
        }

        private static void Write()
        {
            File.WriteAllText(m_path, JsonSerializer.Serialize(m_store));
        }
    }
}
