// Stand-in for the Game Data Editor runtime that the generated GDE*Data classes call: not the
// product's code. Init reads Resources/<file>.json ({ key: { "_gdeSchema": schema, field: value } });
// changed values are kept apart from those defaults, and Save persists them through PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;

        public IGDEData(string key)
        {
            _key = key;
            GDEDataManager.Get(key, out var dict);
            LoadFromDict(key, dict);
        }

        public abstract Dictionary<string, object> SaveToDict();

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);

        public abstract void UpdateCustomItems(bool rebuildKeyList);
    }

    public class GDEDataManager
    {
        private const string SavedKey = "GDE_SavedData";
        private static Dictionary<string, Dictionary<string, object>> defaults = new Dictionary<string, Dictionary<string, object>>();
        private static Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();
        private static readonly Dictionary<string, string> registered = new Dictionary<string, string>();

        /// <summary>
        /// The encrypted flag is not read in this stub, so the file is parsed as plain JSON
        /// whatever its value, whereas the real runtime uses the flag to load an encrypted data
        /// file.
        /// </summary>
        public static bool Init(string filePath, bool encrypted = false)
        {
            var file = Path.Combine(Resources.Root, filePath + ".json");
            if (!File.Exists(file))
            {
                Debug.LogError("GDE data not found: " + file);
                return false;
            }
            defaults = JObject.Parse(File.ReadAllText(file)).Properties()
                .ToDictionary(p => p.Name, p => ((JObject)p.Value).Properties().ToDictionary(f => f.Name, f => ((JValue)f.Value).Value));
            var json = PlayerPrefs.GetString(SavedKey);
            saved = json == null ? new Dictionary<string, Dictionary<string, object>>() : JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(json);
            return true;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            data = defaults.TryGetValue(key, out var d) ? new Dictionary<string, object>(d) : null;
            return data != null;
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = defaults.Where(p => Equals(p.Value.GetValueOrDefault("_gdeSchema"), schema)).Select(p => p.Key)
                .Concat(registered.Where(p => p.Value == schema && !defaults.ContainsKey(p.Key)).Select(p => p.Key)).ToList();
            return dataKeys.Count > 0;
        }

        public static void RegisterItem(string schema, string key) => registered[key] = schema;

        public static void DeregisterItem(string schema, string key)
        {
            saved.Remove(key);
            if (!defaults.ContainsKey(key)) registered.Remove(key);
        }

        private static bool TryGetSaved(string key, string field, out object value)
        {
            value = null;
            return saved.TryGetValue(key, out var fields) && fields.TryGetValue(field, out value);
        }

        public static bool GetBool(string key, string field, bool defaultVal) => TryGetSaved(key, field, out var v) ? Convert.ToBoolean(v) : defaultVal;

        public static int GetInt(string key, string field, int defaultVal) => TryGetSaved(key, field, out var v) ? Convert.ToInt32(v) : defaultVal;

        public static string GetString(string key, string field, string defaultVal) => TryGetSaved(key, field, out var v) ? (string)v : defaultVal;

        private static void Set(string key, string field, object val)
        {
            if (!saved.TryGetValue(key, out var fields)) saved[key] = fields = new Dictionary<string, object>();
            fields[field] = val;
        }

        public static void SetBool(string key, string field, bool val) => Set(key, field, val);

        public static void SetInt(string key, string field, int val) => Set(key, field, val);

        public static void SetString(string key, string field, string val) => Set(key, field, val);

        public static void ResetToDefault(string itemName, string fieldName = "")
        {
            if (string.IsNullOrEmpty(fieldName)) saved.Remove(itemName);
            else if (saved.TryGetValue(itemName, out var fields)) fields.Remove(fieldName);
            Save();
        }

        public static void ClearSaved()
        {
            saved.Clear();
            Save();
        }

        public static void Save()
        {
            PlayerPrefs.SetString(SavedKey, JsonConvert.SerializeObject(saved));
            PlayerPrefs.Save();
        }
    }

    public static class GDEExtensionMethods
    {
        public static Dictionary<string, object> ToGDEDict(this bool val, string key) => new Dictionary<string, object> { { key, val } };

        public static Dictionary<string, object> ToGDEDict(this int val, string key) => new Dictionary<string, object> { { key, val } };

        public static Dictionary<string, object> ToGDEDict(this string val, string key) => new Dictionary<string, object> { { key, val } };

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result)
        {
            result = false;
            if (dict == null || !dict.TryGetValue(key, out var v) || v == null) return false;
            result = Convert.ToBoolean(v);
            return true;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result)
        {
            result = 0;
            if (dict == null || !dict.TryGetValue(key, out var v) || v == null) return false;
            result = Convert.ToInt32(v);
            return true;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
        {
            result = null;
            if (dict == null || !dict.TryGetValue(key, out var v)) return false;
            result = v as string ?? Convert.ToString(v);
            return true;
        }

        /// <summary>The schema is the class name between "GDE" and "Data" (GDEItemData: Item).</summary>
        public static string SchemaName(this IGDEData data)
        {
            var name = data.GetType().Name;
            if (name.StartsWith("GDE")) name = name.Substring(3);
            return name.EndsWith("Data") ? name.Substring(0, name.Length - 4) : name;
        }

        public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dict, bool overwriteExisting, params Dictionary<TKey, TValue>[] others)
        {
            foreach (var other in others)
            {
                foreach (var pair in other)
                {
                    if (overwriteExisting || !dict.ContainsKey(pair.Key)) dict[pair.Key] = pair.Value;
                }
            }
        }
    }
}
