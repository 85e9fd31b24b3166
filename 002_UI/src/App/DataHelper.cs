/*
 * Static helpers over the GameDataEditor save data: listing owned items, getting the user record,
 * and reading and writing the Attribute string of items and screens. That string holds
 * comma-separated key:value entries. GetAttribute parses it into a dictionary and
 * ConvertToAttributeStr writes one back. AddAttribute, SetAttribute and ConsumeItem each change
 * the record and then call GDEDataManager.Save at once.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using Logics.Hint;
using Garrotra.Logics;
using UnityEngine;

namespace App
{
    public static class DataHelper
    {
        /// <summary>
        /// 所持済み(個数が1以上）アイテム一覧を取得
        /// </summary>
        /// <returns></returns>
        public static List<GDEItemData> GetHasItems()
        {
            // Walks every key of the Item schema and wraps each one. Only items whose Count is
            // above zero are returned, in key order.
            GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item, out var keys);
            var items = new List<GDEItemData>(keys.Count);
            foreach (var key in keys)
            {
                var item = new GDEItemData(key);
                if (item.Count > 0)
                {
                    items.Add(item);
                }
            }

            return items;
        }

        /// <summary>
        /// ユーザーデータを取得する。
        /// </summary>
        public static GDEUserData GetUser()
        {
            return new GDEUserData(GDEItemKeys.User_1);
        }

        public static Dictionary<string, string> GetAttribute(GDEItemData data)
        {
            return GetAttribute(data.Attribute);
        }

        public static Dictionary<string, string> GetAttribute(GDEScreenData data)
        {
            return GetAttribute(data.Attribute);
        }

        private static Dictionary<string, string> GetAttribute(string attribute)
        {
            var attributeMap = new Dictionary<string, string>();
            // A null or empty attribute yields an empty map, so callers can use ContainsKey
            // without a null check.
            if (string.IsNullOrEmpty(attribute))
            {
                return attributeMap;
            }

            // RemoveEmptyEntries drops the blank piece after the trailing comma that
            // ConvertToAttributeStr writes. Example: "Key_A:1,Flag," gives the pieces "Key_A:1"
            // and "Flag".
            var attributes = attribute.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var atr in attributes)
            {
                var keys = atr.Split(':');
                var key = keys[0];
                var value = String.Empty;
                // Only an exact key:value pair keeps its value. "Flag" maps key "Flag" to an empty
                // value, and "a:b:c" maps key "a" to an empty value.
                if (keys.Length == 2)
                {
                    value = keys[1];
                }

                // This uses indexer assignment, not Add, so a repeated key keeps its last value
                // instead of throwing.
                attributeMap[key] = value;
            }

            return attributeMap;
        }

        /// <summary>
        /// 属性を追加する。Dataの内容書き換えた後の保存可能。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key">識別子</param>
        /// <param name="value">設定値</param>
        public static void AddAttribute(GDEItemData data, string key, string value = "")
        {
            // Reads, modifies and writes back the whole string: parse it, set the key (overwriting
            // any old value), rebuild it, store it and save. Example: "A:1," plus key B gives
            // entries A:1 and B with an empty value.
            var attributeMap = GetAttribute(data);
            attributeMap[key] = value;

            var attributeStr = ConvertToAttributeStr(attributeMap);
            data.Attribute = attributeStr;
            GDEDataManager.Save();
        }

        /// <summary>
        /// 属性を追加する。Dataの内容書き換えた後の保存可能。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key">識別子</param>
        /// <param name="value">設定値</param>
        public static void AddAttribute(GDEScreenData data, string key, string value = "")
        {
            var attributeMap = GetAttribute(data);
            attributeMap[key] = value;

            var attributeStr = ConvertToAttributeStr(attributeMap);
            data.Attribute = attributeStr;
            GDEDataManager.Save();
        }

        public static void SetAttribute(GDEScreenData data, string key, string value = "")
        {
            var attributeMap = GetAttribute(data);

            attributeMap[key] = value;

            var attributeStr = ConvertToAttributeStr(attributeMap);
            data.Attribute = attributeStr;
            GDEDataManager.Save();
        }

        /// <summary>ある画面にフラグが立っているか</summary>
        /// <param name="screenId"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static bool HasAttributeKey(int screenId, string flag)
        {
            // Loads the screen by the decimal string of its id and tests the parsed Attribute
            // keys. HasScreenFlag differs: it asks the screen's HasFlag instead.
            return GetAttribute(new GDEScreenData(screenId.ToString())).ContainsKey(flag);
        }

        /// <summary>
        /// アイテムを消費する
        /// </summary>
        /// <param name="data"></param>
        public static void ConsumeItem(GDEItemData data)
        {
            // A count of zero logs an error and returns without changing or saving anything.
            if (data.Count == 0)
            {
                Debug.LogError($"消費失敗しました。 count=0, itemId={data.Id}");
                return;
            }

            data.Count -= 1;
            data.UpdateGetAt();
            GDEDataManager.Save();
        }

        public static string ConvertToAttributeStr(Dictionary<string, string> attribute)
        {
            var attributeStr = "";

            foreach (var atr in attribute)
            {
                // Each entry ends with a comma, so an empty map gives "" and one entry gives
                // "key:value,". Keys and values must not contain ',' or ':' to parse back
                // unchanged.
                attributeStr += atr.Key + ":" + atr.Value + ",";
            }

            return attributeStr;
        }

        /// <summary>
        /// 画面フラグにキーが存在するかチェック
        /// </summary>
        public static bool HasScreenFlag(int screenId, string key)
        {
            var screen = new GDEScreenData(screenId.ToString());
            return screen.HasFlag(key);
        }

        /// <summary>
        /// GDEのデータ保存
        /// </summary>
        public static void Save()
        {
            GDEDataManager.Save();
        }

        /// <summary>ユーザーの進捗をデフォルトに巻き戻します。</summary>
        public static void ResetAllUserData()
        {
            // Clears the saved data first. It then resets the hint records cached in HintLogic,
            // which were loaded once when that instance was built.
            GDEDataManager.ClearSaved();
            Singleton<HintLogic>.I.ResetHintData();
        }
    }
}
