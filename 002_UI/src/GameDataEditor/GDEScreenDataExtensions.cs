/*
 * Extension methods on GDEScreenData for navigation between screens and for attribute flags. The
 * arrow helpers map each of the five move ArrowType values to a target screen id or a sound asset
 * name, and 0 means there is no exit that way. The attribute helpers work like the item-data ones:
 * a dictionary from DataHelper is edited and serialized back into Attribute, and here every
 * SetAttribute overload saves at once. A flag is a key that matters only by being present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App;
using GameDataEditor;
using ScreenGame;

namespace GameDataEditor
{
    public static class GDEScreenDataExtensions
    {
        /// <summary>
        /// True when the screen has a non-zero target for that direction. Any other ArrowType
        /// returns false, in line with GetMoveScreenId returning 0.
        /// </summary>
        public static bool HasMoveParameter(this GDEScreenData self, ArrowType type)
        {
            switch (type)
            {
                case ArrowType.MoveUp:
                    return self.MoveUp != 0;
                case ArrowType.MoveLeftUp:
                    return self.MoveLeftUp != 0;
                case ArrowType.MoveLeftDown:
                    return self.MoveLeftDown != 0;
                case ArrowType.MoveLeft:
                    return self.MoveLeft != 0;
                case ArrowType.MoveRight:
                    return self.MoveRight != 0;
            }

            return false;
        }

        /// <summary>
        /// Returns the target screen id for a move direction, or 0 for a direction that has no
        /// field here.
        /// </summary>
        public static int GetMoveScreenId(this GDEScreenData self, ArrowType type)
        {
            switch (type)
            {
                case ArrowType.MoveUp:
                    return self.MoveUp;
                case ArrowType.MoveLeftUp:
                    return self.MoveLeftUp;
                case ArrowType.MoveLeftDown:
                    return self.MoveLeftDown;
                case ArrowType.MoveLeft:
                    return self.MoveLeft;
                case ArrowType.MoveRight:
                    return self.MoveRight;
            }

            return 0;
        }

        public static int GetAttributeIntValue(this GDEScreenData self, string flag, int defaultValue)
        {
            var dic = DataHelper.GetAttribute(self);
            if (!dic.ContainsKey(flag))
            {
                return defaultValue;
            }
            // int.Parse throws a FormatException for a non-integer value, including the empty
            // value that SetFlag stores.
            return int.Parse(dic[flag]);
        }
        
        public static void SetAttributeIntValue(this GDEScreenData self, string flag, int value)
        {
            var dic = DataHelper.GetAttribute(self);
            dic[flag] = value.ToString();
            self.SetAttribute(dic);
        }

        /// <summary>
        /// Tests only whether the key is present; the stored value is ignored.
        /// </summary>
        public static bool HasFlag(this GDEScreenData self, string flag)
        {
            var dic = DataHelper.GetAttribute(self);
            return dic.ContainsKey(flag);
        }

        /// <summary>
        /// An existing flag keeps its current value. A new flag is written through
        /// DataHelper.SetAttribute with an empty value, not through the overloads in this class.
        /// </summary>
        public static void SetFlag(this GDEScreenData self, string flag)
        {
            if (!self.HasFlag(flag))
            {
                DataHelper.SetAttribute(self, flag, "");
            }
        }
        
        public static Dictionary<string, string> GetAttribute(
            this GDEScreenData self)
        {
            return DataHelper.GetAttribute(self);
        }

        public static bool HasAttributeKey(
            this GDEScreenData self, string key)
        {
            return DataHelper.GetAttribute(self).ContainsKey(key);
        }
        
        public static void AddAttribute(this GDEScreenData self, string key, string value = "")
        {
            DataHelper.AddAttribute(self, key, value);
        }

        /// <summary>
        /// A missing key and an empty value both return string.Empty.
        /// </summary>
        public static string GetAttributeValue(this GDEScreenData self, string key)
        {
            var attribute = DataHelper.GetAttribute(self);
            if (attribute.ContainsKey(key))
            {
                return attribute[key];
            }
            return string.Empty;
        }
        
        public static void RemoveAttribute(this GDEScreenData self, string key)
        {
            var dic = self.GetAttribute();
            dic.Remove(key);
            self.SetAttribute(dic);
            GDEDataManager.Save();
        }
        
        /// <summary>
        /// Example: "4-12" gives {4, 12}, and a missing key gives an empty array.
        /// </summary>
        public static int[] GetIntArrayAttributeValue(this GDEScreenData self, string key)
        {
            return self.GetAttributeValue(key)
                .Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(str => int.Parse(str)).ToArray();
        }
        
        /// <summary>
        /// Overwrites the list. For example, {1, 2} is stored as "1-2", and an empty array is
        /// stored as an empty string, which reads back as an empty array.
        /// </summary>
        public static void SetIntArrayAttribute(this GDEScreenData self, string key, int[] values)
        {
            string work = string.Join("-", values);
            self.SetAttribute(key, work);
        }
        
        /// <summary>
        /// Appends without checking for duplicates, and saves through SetAttribute.
        /// </summary>
        public static void AddIntArrayAttribute(this GDEScreenData self, string key, int value)
        {
            var items = self.GetIntArrayAttributeValue(key).ToList();
            items.Add(value);
            string work = string.Join("-", items);
            self.SetAttribute(key, work);
        }
        
        /// <summary>
        /// Removes only the first matching entry, then writes back through AddAttribute.
        /// </summary>
        public static void RemoveIntArrayAttribute(this GDEScreenData self, string key, int value)
        {
            var items = self.GetIntArrayAttributeValue(key).ToList();
            items.Remove(value);
            string work = string.Join("-", items);
            self.AddAttribute(key, work);
        }

        /// <summary>
        /// This overload has no requireSave option, so every attribute write on a screen ends in
        /// GDEDataManager.Save.
        /// </summary>
        public static void SetAttribute(this GDEScreenData self, Dictionary<string, string> attribute)
        {
            string work = DataHelper.ConvertToAttributeStr(attribute);
            self.Attribute = work;
            GDEDataManager.Save();
        }

        public static void SetAttribute(this GDEScreenData self, string key, string value)
        {
            var dic = DataHelper.GetAttribute(self);
            dic[key] = value;
            self.SetAttribute(dic);
        }

        /// <summary>
        /// Returns the sound asset for a move direction, or an empty string for any other
        /// ArrowType.
        /// </summary>
        public static string GetMoveSeAssetName(this GDEScreenData self, ArrowType arrowType)
        {
            switch (arrowType)
            {
                case ArrowType.MoveUp:
                    return self.MoveUpSe;
                case ArrowType.MoveLeftUp:
                    return self.MoveLeftUpSe;
                case ArrowType.MoveLeftDown:
                    return self.MoveLeftDownSe;
                case ArrowType.MoveLeft:
                    return self.MoveLeftSe;
                case ArrowType.MoveRight:
                    return self.MoveRightSe;
            }
            return "";
        }
    }
}
