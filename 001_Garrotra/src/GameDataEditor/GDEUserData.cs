// Auto-generated from Schema 'User'
// Generated at 07/23/2018 20:15:59
// Any changes to this file will be overwritten!

using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
namespace GameDataEditor
{
	/// <summary>
	/// Keeps a user's settings (four flags and the last screen id) in step with GDEDataManager
	/// under this item's _key. The class follows the same pattern as the text schema. Property
	/// setters write through only on change, LoadFromDict reads a dictionary and then the stored
	/// values, and SaveToDict writes the fields back out under the "User" schema tag. Reset methods
	/// restore defaults one field at a time, or ResetAll reloads everything, and ShallowClone
	/// copies the settings into a new item under a GUID key.
	/// </summary>
	public class GDEUserData : IGDEData
	{
		private bool _HasSaveData;
		private bool _EnableBgm;
		private bool _EnableSe;
		private bool _IsFirstFakeEscape;
		private int _LastScreenId;
		/// <summary>
		/// The setter writes through with SetBool only when the value actually changes, so repeated
		/// assignments of the same flag make no extra calls.
		/// </summary>
		public bool HasSaveData
		{
			get { return _HasSaveData; }
			set
			{
				if (_HasSaveData != value)
				{
					_HasSaveData = value;
					GDEDataManager.SetBool(_key, HasSaveDataKey, _HasSaveData);
				}
			}
		}
		public bool EnableBgm
		{
			get { return _EnableBgm; }
			set
			{
				if (_EnableBgm != value)
				{
					_EnableBgm = value;
					GDEDataManager.SetBool(_key, EnableBgmKey, _EnableBgm);
				}
			}
		}
		public bool EnableSe
		{
			get { return _EnableSe; }
			set
			{
				if (_EnableSe != value)
				{
					_EnableSe = value;
					GDEDataManager.SetBool(_key, EnableSeKey, _EnableSe);
				}
			}
		}
		public bool IsFirstFakeEscape
		{
			get { return _IsFirstFakeEscape; }
			set
			{
				if (_IsFirstFakeEscape != value)
				{
					_IsFirstFakeEscape = value;
					GDEDataManager.SetBool(_key, IsFirstFakeEscapeKey, _IsFirstFakeEscape);
				}
			}
		}
		/// <summary>
		/// The one integer field, written with SetInt and read with GetInt and TryGetInt, unlike
		/// the four bools.
		/// </summary>
		public int LastScreenId
		{
			get { return _LastScreenId; }
			set
			{
				if (_LastScreenId != value)
				{
					_LastScreenId = value;
					GDEDataManager.SetInt(_key, LastScreenIdKey, _LastScreenId);
				}
			}
		}
		/// <summary>
		/// These strings serve both as the GDEDataManager field names and as the dictionary keys;
		/// changing one would stop it matching values already stored under the old name.
		/// </summary>
		private static string HasSaveDataKey = "HasSaveData";
		private static string EnableBgmKey = "EnableBgm";
		private static string EnableSeKey = "EnableSe";
		private static string IsFirstFakeEscapeKey = "IsFirstFakeEscape";
		private static string LastScreenIdKey = "LastScreenId";

		/// <summary>
		/// Registers the new key under this schema's name; ShallowClone depends on this for its
		/// copies.
		/// </summary>
		public GDEUserData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("_gdeSchema", "User");
			//Save all the values

			dict.Merge(true, HasSaveData.ToGDEDict(HasSaveDataKey));

			dict.Merge(true, EnableBgm.ToGDEDict(EnableBgmKey));

			dict.Merge(true, EnableSe.ToGDEDict(EnableSeKey));

			dict.Merge(true, IsFirstFakeEscape.ToGDEDict(IsFirstFakeEscapeKey));

			dict.Merge(true, LastScreenId.ToGDEDict(LastScreenIdKey));

			return dict;
		}
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}
		/// <summary>
		/// Assigns _key first, and a null dict goes straight to LoadFromSavedData. Otherwise the
		/// dictionary values are read first, and LoadFromSavedData then passes them as the third
		/// argument to each GetBool and GetInt call.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			//Load all the values
			dict.TryGetBool(HasSaveDataKey, out _HasSaveData);
			dict.TryGetBool(EnableBgmKey, out _EnableBgm);
			dict.TryGetBool(EnableSeKey, out _EnableSe);
			dict.TryGetBool(IsFirstFakeEscapeKey, out _IsFirstFakeEscape);
			dict.TryGetInt(LastScreenIdKey, out _LastScreenId);
			LoadFromSavedData(dataKey);
		}
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			_HasSaveData = GDEDataManager.GetBool(_key, HasSaveDataKey, _HasSaveData);
			_EnableBgm = GDEDataManager.GetBool(_key, EnableBgmKey, _EnableBgm);
			_EnableSe = GDEDataManager.GetBool(_key, EnableSeKey, _EnableSe);
			_IsFirstFakeEscape = GDEDataManager.GetBool(_key, IsFirstFakeEscapeKey, _IsFirstFakeEscape);
			_LastScreenId = GDEDataManager.GetInt(_key, LastScreenIdKey, _LastScreenId);
		}
		
		public GDEUserData ShallowClone()
		{
			// The copy starts at false and 0, and the initializer goes through the setters. For
			// example, copying HasSaveData true and LastScreenId 0 makes one SetBool call for
			// HasSaveData and none for LastScreenId.
			return new GDEUserData(Guid.NewGuid().ToString())
			{
				HasSaveData = this.HasSaveData,
				EnableBgm = this.EnableBgm,
				EnableSe = this.EnableSe,
				IsFirstFakeEscape = this.IsFirstFakeEscape,
				LastScreenId = this.LastScreenId,
			};
		}
		/// <summary>
		/// All fields are bools or an int, so this returns the same result as ShallowClone.
		/// </summary>
		public GDEUserData DeepClone()
		{
			// no collections/lists can't do deep clone
			return ShallowClone();
		}
		
		/// <summary>
		/// Runs ResetToDefault, then rereads only _HasSaveData from the item's dictionary. The
		/// field is assigned directly, so no SetBool call follows.
		/// </summary>
		public void Reset_HasSaveData()
		{
			GDEDataManager.ResetToDefault(_key, HasSaveDataKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetBool(HasSaveDataKey, out _HasSaveData);
		}
		public void Reset_EnableBgm()
		{
			GDEDataManager.ResetToDefault(_key, EnableBgmKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetBool(EnableBgmKey, out _EnableBgm);
		}
		public void Reset_EnableSe()
		{
			GDEDataManager.ResetToDefault(_key, EnableSeKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetBool(EnableSeKey, out _EnableSe);
		}
		public void Reset_IsFirstFakeEscape()
		{
			GDEDataManager.ResetToDefault(_key, IsFirstFakeEscapeKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetBool(IsFirstFakeEscapeKey, out _IsFirstFakeEscape);
		}
		public void Reset_LastScreenId()
		{
			GDEDataManager.ResetToDefault(_key, LastScreenIdKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetInt(LastScreenIdKey, out _LastScreenId);
		}
		/// <summary>
		/// Deregisters the item, then reloads every field from its fetched dictionary through
		/// LoadFromDict, or from saved data if that dictionary is null.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.DeregisterItem(this.SchemaName(), _key);
			GDEDataManager.Get(_key, out var dict);
			LoadFromDict(_key, dict);
		}
	}
}
