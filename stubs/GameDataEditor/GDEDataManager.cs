// Stands in for Game Data Editor's GDEDataManager: the data file, lookups by key and schema, saved values.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary;

        static GDEDataManager()
        {
            Engine.OnReset += () => DataDictionary = null;
        }

        /// <summary>
        /// Returns nothing here; Game Data Editor's Init returns a bool telling whether the data
        /// file loaded.
        /// </summary>
        public static void Init(string name)
        {
            using (JsonDocument doc = JsonDocument.Parse(Resources.Load<TextAsset>(name).text))
                DataDictionary = (Dictionary<string, object>)ToObject(doc.RootElement);
        }

        static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                        dict[p.Name] = ToObject(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                        list.Add(ToObject(item));
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    int i;
                    return e.TryGetInt32(out i) ? (object)i : e.GetSingle();
                default:
                    return e.GetBoolean();
            }
        }

        public static void GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = new List<string>();
            foreach (KeyValuePair<string, object> pair in DataDictionary)
            {
                if ((string)((Dictionary<string, object>)pair.Value)["_gdeSchema"] == schema)
                    keys.Add(pair.Key);
            }
        }

        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T data) where T : IGDEData, new()
        {
            data = default(T);
            if (!dict.ContainsKey(key))
                return false;
            data = new T();
            data.LoadFromDict(key, (Dictionary<string, object>)dict[key]);
            return true;
        }

        // Helpers of the generated classes: a field's saved value (PlayerPrefs "<key>_<field>") wins over its entry.
        static string SavedKey(string key, string field)
        {
            return key + "_" + field;
        }

        public static int GetInt(string key, string field, Dictionary<string, object> dict)
        {
            string saved = SavedKey(key, field);
            return PlayerPrefs.HasKey(saved) ? PlayerPrefs.GetInt(saved) : Convert.ToInt32(dict[field]);
        }

        public static float GetFloat(string key, string field, Dictionary<string, object> dict)
        {
            string saved = SavedKey(key, field);
            return PlayerPrefs.HasKey(saved) ? PlayerPrefs.GetFloat(saved) : Convert.ToSingle(dict[field]);
        }

        public static string GetString(string key, string field, Dictionary<string, object> dict)
        {
            string saved = SavedKey(key, field);
            return PlayerPrefs.HasKey(saved) ? PlayerPrefs.GetString(saved) : (string)dict[field];
        }

        public static bool GetBool(string key, string field, Dictionary<string, object> dict)
        {
            string saved = SavedKey(key, field);
            return PlayerPrefs.HasKey(saved) ? PlayerPrefs.GetInt(saved) == 1 : (bool)dict[field];
        }

        // Colours are only read: nothing sets one.
        public static Color GetColor(string field, Dictionary<string, object> dict)
        {
            List<object> c = (List<object>)dict[field];
            return new Color(Convert.ToSingle(c[0]), Convert.ToSingle(c[1]), Convert.ToSingle(c[2]), Convert.ToSingle(c[3]));
        }

        // A field naming another entry holds (and saves) that entry's key.
        public static T GetCustom<T>(string key, string field, Dictionary<string, object> dict) where T : IGDEData, new()
        {
            T data;
            DataDictionary.TryGetCustom(GetString(key, field, dict), out data);
            return data;
        }

        public static List<T> GetList<T>(string field, Dictionary<string, object> dict) where T : IGDEData, new()
        {
            List<T> list = new List<T>();
            foreach (object key in (List<object>)dict[field])
            {
                T data;
                DataDictionary.TryGetCustom((string)key, out data);
                list.Add(data);
            }
            return list;
        }

        public static void SetInt(string key, string field, int value)
        {
            PlayerPrefs.SetInt(SavedKey(key, field), value);
        }

        public static void SetString(string key, string field, string value)
        {
            PlayerPrefs.SetString(SavedKey(key, field), value);
        }

        public static void SetBool(string key, string field, bool value)
        {
            PlayerPrefs.SetInt(SavedKey(key, field), value ? 1 : 0);
        }
    }
}
