/*
 * Holds one record of the "Screen" schema under a data key: six integers (Id and five movement
 * values) and six strings (five paired with the movements, plus Attribute). Each property setter
 * writes its value to GDEDataManager only when it changes, which keeps the manager's store in step
 * with the private fields. Loading reads a dictionary first and then lets saved data override it.
 * The reset methods ask the manager to restore one default and then read the field back.
 * ShallowClone builds a separate record under a new GUID key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDEScreenData : IGDEData
	{
		/// <summary>
		/// These key names are used both for the manager calls and for the SaveToDict/LoadFromDict
		/// entries. Renaming one changes which stored entry is read and written, so data saved
		/// under the old name would no longer be found.
		/// </summary>
		private static string IdKey = "Id";
		private static string MoveUpKey = "MoveUp";
		private static string MoveLeftKey = "MoveLeft";
		private static string MoveRightKey = "MoveRight";
		private static string MoveLeftUpKey = "MoveLeftUp";
		private static string MoveLeftDownKey = "MoveLeftDown";
		private static string MoveUpSeKey = "MoveUpSe";
		private static string MoveLeftSeKey = "MoveLeftSe";
		private static string MoveRightSeKey = "MoveRightSe";
		private static string MoveLeftUpSeKey = "MoveLeftUpSe";
		private static string MoveLeftDownSeKey = "MoveLeftDownSe";
		private static string AttributeKey = "Attribute";
		/// <summary>
		/// Loading and reset methods assign these backing fields directly rather than through the
		/// setters, so refreshing them never writes anything back to the manager.
		/// </summary>
		private int _Id;
		private int _MoveUp;
		private int _MoveLeft;
		private int _MoveRight;
		private int _MoveLeftUp;
		private int _MoveLeftDown;
		private string _MoveUpSe;
		private string _MoveLeftSe;
		private string _MoveRightSe;
		private string _MoveLeftUpSe;
		private string _MoveLeftDownSe;
		private string _Attribute;

		public int Id
		{
			get { return _Id; }
			set
			{
				// When the value is equal, the setter returns before calling the manager. For the
				// string properties, == compares content, so assigning an equal string also skips
				// the write.
				if (_Id == value) return;
				_Id = value;
				GDEDataManager.SetInt(_key, IdKey, _Id);
			}
		}

		public int MoveUp
		{
			get { return _MoveUp; }
			set
			{
				if (_MoveUp == value) return;
				_MoveUp = value;
				GDEDataManager.SetInt(_key, MoveUpKey, _MoveUp);
			}
		}

		public int MoveLeft
		{
			get { return _MoveLeft; }
			set
			{
				if (_MoveLeft == value) return;
				_MoveLeft = value;
				GDEDataManager.SetInt(_key, MoveLeftKey, _MoveLeft);
			}
		}

		public int MoveRight
		{
			get { return _MoveRight; }
			set
			{
				if (_MoveRight == value) return;
				_MoveRight = value;
				GDEDataManager.SetInt(_key, MoveRightKey, _MoveRight);
			}
		}

		public int MoveLeftUp
		{
			get { return _MoveLeftUp; }
			set
			{
				if (_MoveLeftUp == value) return;
				_MoveLeftUp = value;
				GDEDataManager.SetInt(_key, MoveLeftUpKey, _MoveLeftUp);
			}
		}

		public int MoveLeftDown
		{
			get { return _MoveLeftDown; }
			set
			{
				if (_MoveLeftDown == value) return;
				_MoveLeftDown = value;
				GDEDataManager.SetInt(_key, MoveLeftDownKey, _MoveLeftDown);
			}
		}

		public string MoveUpSe
		{
			get { return _MoveUpSe; }
			set
			{
				if (_MoveUpSe == value) return;
				_MoveUpSe = value;
				GDEDataManager.SetString(_key, MoveUpSeKey, _MoveUpSe);
			}
		}

		public string MoveLeftSe
		{
			get { return _MoveLeftSe; }
			set
			{
				if (_MoveLeftSe == value) return;
				_MoveLeftSe = value;
				GDEDataManager.SetString(_key, MoveLeftSeKey, _MoveLeftSe);
			}
		}

		public string MoveRightSe
		{
			get { return _MoveRightSe; }
			set
			{
				if (_MoveRightSe == value) return;
				_MoveRightSe = value;
				GDEDataManager.SetString(_key, MoveRightSeKey, _MoveRightSe);
			}
		}

		public string MoveLeftUpSe
		{
			get { return _MoveLeftUpSe; }
			set
			{
				if (_MoveLeftUpSe == value) return;
				_MoveLeftUpSe = value;
				GDEDataManager.SetString(_key, MoveLeftUpSeKey, _MoveLeftUpSe);
			}
		}

		public string MoveLeftDownSe
		{
			get { return _MoveLeftDownSe; }
			set
			{
				if (_MoveLeftDownSe == value) return;
				_MoveLeftDownSe = value;
				GDEDataManager.SetString(_key, MoveLeftDownSeKey, _MoveLeftDownSe);
			}
		}

		public string Attribute
		{
			get { return _Attribute; }
			set
			{
				if (_Attribute == value) return;
				_Attribute = value;
				GDEDataManager.SetString(_key, AttributeKey, _Attribute);
			}
		}

		/// <summary>
		/// Passes the key to the base type and registers it under this type's schema name with the
		/// manager. ShallowClone depends on this to make its copy a distinct registered item.
		/// </summary>
		public GDEScreenData(string key)
			: base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		public override System.Collections.Generic.Dictionary<string, object> SaveToDict()
		{
			var dict = new Dictionary<string, object>();
			// The "_gdeSchema" entry tags the dictionary with the schema name. The lines that
			// follow merge in one entry per field, each under the same key string that
			// LoadFromDict reads.
			dict["_gdeSchema"] = "Screen";
			dict.Merge(true, Id.ToGDEDict(IdKey));
			dict.Merge(true, MoveUp.ToGDEDict(MoveUpKey));
			dict.Merge(true, MoveLeft.ToGDEDict(MoveLeftKey));
			dict.Merge(true, MoveRight.ToGDEDict(MoveRightKey));
			dict.Merge(true, MoveLeftUp.ToGDEDict(MoveLeftUpKey));
			dict.Merge(true, MoveLeftDown.ToGDEDict(MoveLeftDownKey));
			dict.Merge(true, MoveUpSe.ToGDEDict(MoveUpSeKey));
			dict.Merge(true, MoveLeftSe.ToGDEDict(MoveLeftSeKey));
			dict.Merge(true, MoveRightSe.ToGDEDict(MoveRightSeKey));
			dict.Merge(true, MoveLeftUpSe.ToGDEDict(MoveLeftUpSeKey));
			dict.Merge(true, MoveLeftDownSe.ToGDEDict(MoveLeftDownSeKey));
			dict.Merge(true, Attribute.ToGDEDict(AttributeKey));
			return dict;
		}

		/// <summary>
		/// Left empty because every field is a plain int or string, with no custom-type items to
		/// refresh.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;
			// A null dictionary skips the dictionary step. The current field values then act as
			// the fallbacks for the saved-data lookup.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			// These reads fill the fields straight from the supplied dictionary. They do not call
			// the setters, so nothing is written back to the manager here.
			dict.TryGetInt(IdKey, out _Id);
			dict.TryGetInt(MoveUpKey, out _MoveUp);
			dict.TryGetInt(MoveLeftKey, out _MoveLeft);
			dict.TryGetInt(MoveRightKey, out _MoveRight);
			dict.TryGetInt(MoveLeftUpKey, out _MoveLeftUp);
			dict.TryGetInt(MoveLeftDownKey, out _MoveLeftDown);
			dict.TryGetString(MoveUpSeKey, out _MoveUpSe);
			dict.TryGetString(MoveLeftSeKey, out _MoveLeftSe);
			dict.TryGetString(MoveRightSeKey, out _MoveRightSe);
			dict.TryGetString(MoveLeftUpSeKey, out _MoveLeftUpSe);
			dict.TryGetString(MoveLeftDownSeKey, out _MoveLeftDownSe);
			dict.TryGetString(AttributeKey, out _Attribute);
			// This must run after the dictionary reads, because LoadFromSavedData uses each
			// field's current value as its fallback. As a result, saved data wins wherever it
			// exists and the dictionary value survives where it does not.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// The third argument is the fallback value. For example, if the dictionary set _MoveUp
			// to 3 and nothing is saved for MoveUp, the field stays 3.
			_Id = GDEDataManager.GetInt(_key, IdKey, _Id);
			_MoveUp = GDEDataManager.GetInt(_key, MoveUpKey, _MoveUp);
			_MoveLeft = GDEDataManager.GetInt(_key, MoveLeftKey, _MoveLeft);
			_MoveRight = GDEDataManager.GetInt(_key, MoveRightKey, _MoveRight);
			_MoveLeftUp = GDEDataManager.GetInt(_key, MoveLeftUpKey, _MoveLeftUp);
			_MoveLeftDown = GDEDataManager.GetInt(_key, MoveLeftDownKey, _MoveLeftDown);
			_MoveUpSe = GDEDataManager.GetString(_key, MoveUpSeKey, _MoveUpSe);
			_MoveLeftSe = GDEDataManager.GetString(_key, MoveLeftSeKey, _MoveLeftSe);
			_MoveRightSe = GDEDataManager.GetString(_key, MoveRightSeKey, _MoveRightSe);
			_MoveLeftUpSe = GDEDataManager.GetString(_key, MoveLeftUpSeKey, _MoveLeftUpSe);
			_MoveLeftDownSe = GDEDataManager.GetString(_key, MoveLeftDownSeKey, _MoveLeftDownSe);
			_Attribute = GDEDataManager.GetString(_key, AttributeKey, _Attribute);
		}

		public GDEScreenData ShallowClone()
		{
			// A fresh GUID string gives the copy its own key and registration. The initializer
			// goes through the setters, so only values that differ from a new instance's field
			// defaults reach the manager. For example, MoveUp = 4 is written, while MoveUp = 0
			// matches the default and is not.
			return new GDEScreenData(System.Guid.NewGuid().ToString())
			{
				Id = Id,
				MoveUp = MoveUp,
				MoveLeft = MoveLeft,
				MoveRight = MoveRight,
				MoveLeftUp = MoveLeftUp,
				MoveLeftDown = MoveLeftDown,
				MoveUpSe = MoveUpSe,
				MoveLeftSe = MoveLeftSe,
				MoveRightSe = MoveRightSe,
				MoveLeftUpSe = MoveLeftUpSe,
				MoveLeftDownSe = MoveLeftDownSe,
				Attribute = Attribute,
			};	
		}

		public GDEScreenData DeepClone()
		{
			// Returns a ShallowClone, since every field is an int or a string and nothing nested
			// needs separate copying.
			return this.ShallowClone();
		}

		public void Reset_Id()
		{
			// Restores the stored default first, then fetches this key's dictionary and reads
			// IdKey into the field. This order means the field reflects the reset value without
			// triggering the setter. Each Reset_ method below follows the same steps for its own
			// key.
			GDEDataManager.ResetToDefault(_key, IdKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(IdKey, out _Id);
		}

		public void Reset_MoveUp()
		{
			GDEDataManager.ResetToDefault(_key, MoveUpKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(MoveUpKey, out _MoveUp);
		}

		public void Reset_MoveLeft()
		{
			GDEDataManager.ResetToDefault(_key, MoveLeftKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(MoveLeftKey, out _MoveLeft);
		}

		public void Reset_MoveRight()
		{
			GDEDataManager.ResetToDefault(_key, MoveRightKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(MoveRightKey, out _MoveRight);
		}

		public void Reset_MoveLeftUp()
		{
			GDEDataManager.ResetToDefault(_key, MoveLeftUpKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(MoveLeftUpKey, out _MoveLeftUp);
		}

		public void Reset_MoveLeftDown()
		{
			GDEDataManager.ResetToDefault(_key, MoveLeftDownKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(MoveLeftDownKey, out _MoveLeftDown);
		}

		public void Reset_MoveUpSe()
		{
			GDEDataManager.ResetToDefault(_key, MoveUpSeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// String fields use TryGetString where the integer resets above use TryGetInt. The key
			// and the target field must match the property being reset.
			dict.TryGetString(MoveUpSeKey, out _MoveUpSe);
		}

		public void Reset_MoveLeftSe()
		{
			GDEDataManager.ResetToDefault(_key, MoveLeftSeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(MoveLeftSeKey, out _MoveLeftSe);
		}

		public void Reset_MoveRightSe()
		{
			GDEDataManager.ResetToDefault(_key, MoveRightSeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(MoveRightSeKey, out _MoveRightSe);
		}

		public void Reset_MoveLeftUpSe()
		{
			GDEDataManager.ResetToDefault(_key, MoveLeftUpSeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(MoveLeftUpSeKey, out _MoveLeftUpSe);
		}

		public void Reset_MoveLeftDownSe()
		{
			GDEDataManager.ResetToDefault(_key, MoveLeftDownSeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(MoveLeftDownSeKey, out _MoveLeftDownSe);
		}

		public void Reset_Attribute()
		{
			GDEDataManager.ResetToDefault(_key, AttributeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(AttributeKey, out _Attribute);
		}

		public void ResetAll()
		{
			// Deregisters this key for the schema, then fetches the dictionary the manager holds
			// for it. LoadFromDict then reloads every field, and if the dictionary is null it goes
			// straight to the saved-data path.
			GDEDataManager.DeregisterItem(this.SchemaName(), _key);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
	}
}
