// Stand-in for UnityEngine.PlayerPrefs: values in memory, loaded lazily from one JSON file, written by Save().
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Keeps only int and string preferences in a dictionary that is read lazily from one JSON file
    /// at FilePath and written back only by Save, whereas Unity also stores floats and keeps them
    /// in a platform store such as the registry on Windows. Setting FilePath or calling DropCache,
    /// as Player.Reset does, discards the loaded values, so anything not yet saved is lost and the
    /// next read reloads the file.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string s_FilePath;
        private static Dictionary<string, object> s_Values;

        // Default: PlayerPrefs.json in the folder above Application.dataPath.
        public static string FilePath
        {
            get
            {
                if (s_FilePath != null)
                {
                    return s_FilePath;
                }
                string data = Path.GetFullPath(Application.dataPath).TrimEnd('/', '\\');
                string dir = Path.GetDirectoryName(data);
                return Path.Combine(string.IsNullOrEmpty(dir) ? data : dir, "PlayerPrefs.json");
            }
            set
            {
                s_FilePath = value;
                s_Values = null;
            }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = Load(FilePath);
                }
                return s_Values;
            }
        }

        internal static void DropCache()
        {
            s_Values = null;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        // Writes { "key": { "type": "int" | "string", "value": ... }, ... }.
        public static void Save()
        {
            string path = FilePath;
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                using (FileStream stream = File.Create(path))
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    writer.WriteStartObject();
                    foreach (KeyValuePair<string, object> pair in Values)
                    {
                        writer.WriteStartObject(pair.Key);
                        if (pair.Value is int)
                        {
                            writer.WriteString("type", "int");
                            writer.WriteNumber("value", (int)pair.Value);
                        }
                        else
                        {
                            writer.WriteString("type", "string");
                            writer.WriteString("value", (string)pair.Value);
                        }
                        writer.WriteEndObject();
                    }
                    writer.WriteEndObject();
                }
            }
            catch (Exception e)
            {
                Debug.LogError("PlayerPrefs.Save failed: " + e.Message);
            }
        }

        private static Dictionary<string, object> Load(string path)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return values;
            }
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllBytes(path)))
                {
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        JsonElement value = p.Value.GetProperty("value");
                        switch (p.Value.GetProperty("type").GetString())
                        {
                            case "int":
                                values[p.Name] = value.GetInt32();
                                break;
                            default:
                                values[p.Name] = value.GetString();
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message);
            }
            return values;
        }
    }
}
