/*
 * Extension methods that read and write named values in a GDEItemData's attribute string. Each
 * call turns the whole string into a dictionary through DataHelper, edits that dictionary and
 * writes it back with DataHelper.ConvertToAttributeStr. Writes save through GDEDataManager.Save
 * unless the caller passes requireSave as false. A list of integers is kept as one value joined
 * with '-'.
 */
using System;
using System.Collections.Generic;
using App;
using GameDataEditor;
using System.Linq;

namespace GameDataEditor
{
    public static class GDEItemDataExtensions
    {
        public static int GetAttributeIntValue(this GDEItemData self, string flag, int defaultValue)
        {
            var dic = DataHelper.GetAttribute(self);
            if (!dic.ContainsKey(flag))
            {
                return defaultValue;
            }
            // int.Parse throws a FormatException for a stored value that is not an integer,
            // including a flag stored with an empty value.
            return int.Parse(dic[flag]);
        }

        /// <summary>
        /// Always saves, because it uses the SetAttribute overload with its default requireSave of
        /// true.
        /// </summary>
        public static void SetAttributeIntValue(this GDEItemData self, string flag, int value)
        {
            var dic = DataHelper.GetAttribute(self);
            dic[flag] = value.ToString();
            self.SetAttribute(dic);
        }

        public static Dictionary<string, string> GetAttribute(
            this GDEItemData self)
        {
            return DataHelper.GetAttribute(self);
        }

        public static bool HasAttributeKey(
            this GDEItemData self, string key)
        {
            return DataHelper.GetAttribute(self).ContainsKey(key);
        }
        
        public static void AddAttribute(this GDEItemData self, string key, string value = "")
        {
            DataHelper.AddAttribute(self, key, value);
        }

        public static string GetAttributeValue(this GDEItemData self, string key)
        {
            var attribute = DataHelper.GetAttribute(self);
            if (attribute.ContainsKey(key))
            {
                return attribute[key];
            }
            // A missing key and an empty stored value both return string.Empty, so this method
            // can't tell them apart.
            return string.Empty;
        }

        /// <summary>
        /// Example: "3-10-7" gives {3, 10, 7}. A missing key gives an empty array, because
        /// RemoveEmptyEntries drops the single empty piece.
        /// </summary>
        public static int[] GetIntArrayAttributeValue(this GDEItemData self, string key)
        {
            return self.GetAttributeValue(key)
                .Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(str => int.Parse(str)).ToArray();
        }
        
        /// <summary>
        /// Appends without checking for duplicates; for example, {3, 10} plus 7 is stored as
        /// "3-10-7".
        /// </summary>
        public static void AddIntArrayAttribute(this GDEItemData self, string key, int value, bool requireSave = true)
        {
            var items = self.GetIntArrayAttributeValue(key).ToList();
            items.Add(value);
            string work = string.Join("-", items);
            self.SetAttribute(key, work, requireSave);
        }
        
        /// <summary>
        /// List.Remove drops only the first matching entry, and does nothing if the value is
        /// absent. The result is written back through AddAttribute.
        /// </summary>
        public static void RemoveIntArrayAttribute(this GDEItemData self, string key, int value)
        {
            var items = self.GetIntArrayAttributeValue(key).ToList();
            items.Remove(value);
            string work = string.Join("-", items);
            self.AddAttribute(key, work);
        }
        
        /// <summary>
        /// The write itself skips the save, and a single save follows only when requireSave is
        /// true, so a caller can defer saving across several edits.
        /// </summary>
        public static void RemoveAttribute(this GDEItemData self, string key, bool requireSave = true)
        {
            var dic = self.GetAttribute();
            dic.Remove(key);
            self.SetAttribute(dic, false);
            if (requireSave)
            {
                GDEDataManager.Save();
            }
        }

        /// <summary>
        /// Replaces the whole attribute string with the serialized dictionary, so any key missing
        /// from the dictionary is lost.
        /// </summary>
        public static void SetAttribute(this GDEItemData self, Dictionary<string, string> attribute, bool requireSave = true)
        {
            string work = DataHelper.ConvertToAttributeStr(attribute);
            self.Attribute = work;
            if (requireSave)
            {
                GDEDataManager.Save();
            }
            
        }

        public static void SetAttribute(this GDEItemData self, string key, string value, bool requireSave = true)
        {
            var dic = DataHelper.GetAttribute(self);
            dic[key] = value;
            self.SetAttribute(dic, requireSave);
        }

        /// <summary>
        /// Stores the current local time as DateTime ticks, in string form.
        /// </summary>
        public static void UpdateGetAt(this GDEItemData self)
        {
            self.GetAt = DateTime.Now.Ticks.ToString();
        }
    }
}
