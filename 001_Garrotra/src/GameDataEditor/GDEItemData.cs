/*
 * Holds one Item record as ten typed fields and keeps them in step with GDEDataManager, addressed
 * by the instance's _key plus a per-field name. Setters push changes to the manager. SaveToDict
 * turns the fields into a dictionary tagged with its schema. LoadFromDict fills the fields from a
 * dictionary, then LoadFromSavedData reads each one back from the manager. The Reset_ methods ask
 * the manager to restore one field and then reread it, ResetAll deregisters the key and reloads
 * everything, and ShallowClone copies the values under a fresh Guid key.
 */
namespace GameDataEditor
{
    using System.Collections.Generic;

	// Wrapper for the Item schema
	public class GDEItemData : IGDEData
	{
        // Property
        private static string IsPickedKey = "IsPicked";
        /// <summary>
        /// Backing field; the loaders and Reset_ methods write it directly, so those paths never
        /// call SetBool.
        /// </summary>
        private bool _IsPicked;
        public bool IsPicked
        {
            get
            {
                return _IsPicked;
            }
            set
            {
                // Only a real change reaches the manager: assigning IsPicked its current value
                // writes nothing.
                if(_IsPicked != value)
                {
                    _IsPicked = value;
                    GDEDataManager.SetBool(_key, IsPickedKey, _IsPicked);
                }
            }
        }

        // Property
        private static string IdKey = "Id";
        private int _Id;
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if(_Id != value)
                {
                    _Id = value;
                    // Int comparison, so assigning 5 when Id is already 5 is skipped, while
                    // assigning 5 over 0 stores 5 under IdKey for this instance's key.
                    GDEDataManager.SetInt(_key, IdKey, _Id);
                }
            }
        }

        // Property
        private static string FirstCountKey = "FirstCount";
        private int _FirstCount;
        public int FirstCount
        {
            get
            {
                return _FirstCount;
            }
            set
            {
                if(_FirstCount != value)
                {
                    _FirstCount = value;
                    GDEDataManager.SetInt(_key, FirstCountKey, _FirstCount);
                }
            }
        }

        // Property
        private static string CountKey = "Count";
        private int _Count;
        public int Count
        {
            get
            {
                return _Count;
            }
            set
            {
                if(_Count != value)
                {
                    _Count = value;
                    GDEDataManager.SetInt(_key, CountKey, _Count);
                }
            }
        }

        // Property
        private static string NameKey = "Name";
        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // String comparison here is by value, so assigning an equal string, or null over
                // null, writes nothing to the manager.
                if(_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString(_key, NameKey, _Name);
                }
            }
        }

        // Property
        private static string ThumbnailAssetNameKey = "ThumbnailAssetName";
        private string _ThumbnailAssetName;
        public string ThumbnailAssetName
        {
            get
            {
                return _ThumbnailAssetName;
            }
            set
            {
                if(_ThumbnailAssetName != value)
                {
                    _ThumbnailAssetName = value;
                    GDEDataManager.SetString(_key, ThumbnailAssetNameKey, _ThumbnailAssetName);
                }
            }
        }

        // Property
        private static string ImageAssetNameKey = "ImageAssetName";
        private string _ImageAssetName;
        public string ImageAssetName
        {
            get
            {
                return _ImageAssetName;
            }
            set
            {
                if(_ImageAssetName != value)
                {
                    _ImageAssetName = value;
                    GDEDataManager.SetString(_key, ImageAssetNameKey, _ImageAssetName);
                }
            }
        }

        // Property
        private static string DetailPrefabNameKey = "DetailPrefabName";
        private string _DetailPrefabName;
        public string DetailPrefabName
        {
            get
            {
                return _DetailPrefabName;
            }
            set
            {
                if(_DetailPrefabName != value)
                {
                    _DetailPrefabName = value;
                    GDEDataManager.SetString(_key, DetailPrefabNameKey, _DetailPrefabName);
                }
            }
        }

        // Property
        private static string AttributeKey = "Attribute";
        private string _Attribute;
        public string Attribute
        {
            get
            {
                return _Attribute;
            }
            set
            {
                if(_Attribute != value)
                {
                    _Attribute = value;
                    GDEDataManager.SetString(_key, AttributeKey, _Attribute);
                }
            }
        }

        // Property
        private static string GetAtKey = "GetAt";
        private string _GetAt;
        public string GetAt
        {
            get
            {
                return _GetAt;
            }
            set
            {
                if(_GetAt != value)
                {
                    _GetAt = value;
                    GDEDataManager.SetString(_key, GetAtKey, _GetAt);
                }
            }
        }




		// Constructor for a new GDEItemData instance
		public GDEItemData(string key) : base(key)
		{
			// Registers the key under this class's schema name; ShallowClone depends on this to
			// register each copy's new Guid key.
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		// Serialize the instance to a dictionary
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> saveDict = new Dictionary<string, object>();
			// The schema tag goes in first, before any field entries are merged in.
			saveDict.Add("_gdeSchema", "Item");

            // Each property is read through its getter and converted to an entry named by that
            // field's static key.
            saveDict.Merge(true, IsPicked.ToGDEDict(IsPickedKey));
            saveDict.Merge(true, Id.ToGDEDict(IdKey));
            saveDict.Merge(true, FirstCount.ToGDEDict(FirstCountKey));
            saveDict.Merge(true, Count.ToGDEDict(CountKey));
            saveDict.Merge(true, Name.ToGDEDict(NameKey));
            saveDict.Merge(true, ThumbnailAssetName.ToGDEDict(ThumbnailAssetNameKey));
            saveDict.Merge(true, ImageAssetName.ToGDEDict(ImageAssetNameKey));
            saveDict.Merge(true, DetailPrefabName.ToGDEDict(DetailPrefabNameKey));
            saveDict.Merge(true, Attribute.ToGDEDict(AttributeKey));
            saveDict.Merge(true, GetAt.ToGDEDict(GetAtKey));

			return saveDict;
		}

		/// <summary>
		/// Does nothing; every field of this schema is a plain bool, int or string.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		// Load an GDEItemData instance from the dictionary and data
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// The key is set before branching so that the saved-data read in either branch
			// addresses this instance's entry.
			_key = dataKey;
			
			// With no dictionary, the fields keep their current values and only the manager's
			// saved data is read.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
            // Fields are filled straight from the dictionary rather than through the setters, so
            // no Set calls fire while loading.
            dict.TryGetBool(IsPickedKey, out _IsPicked );
            dict.TryGetInt(IdKey, out _Id );
            dict.TryGetInt(FirstCountKey, out _FirstCount );
            dict.TryGetInt(CountKey, out _Count );
            dict.TryGetString(NameKey, out _Name );
            dict.TryGetString(ThumbnailAssetNameKey, out _ThumbnailAssetName );
            dict.TryGetString(ImageAssetNameKey, out _ImageAssetName );
            dict.TryGetString(DetailPrefabNameKey, out _DetailPrefabName );
            dict.TryGetString(AttributeKey, out _Attribute );
            dict.TryGetString(GetAtKey, out _GetAt );
            
			// Runs after the dictionary read, so each value just taken from dict is what gets
			// passed to the manager as the field's current value.
			LoadFromSavedData(dataKey);

		}

		// Load an GDEItemData instance from the saved data overriding duplicates
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

            // Each call passes the field's current value as the third argument, together with the
            // key and the field name.
            _IsPicked = GDEDataManager.GetBool(_key, IsPickedKey, _IsPicked);
            _Id = GDEDataManager.GetInt(_key, IdKey, _Id);
            _FirstCount = GDEDataManager.GetInt(_key, FirstCountKey, _FirstCount);
            _Count = GDEDataManager.GetInt(_key, CountKey, _Count);
            _Name = GDEDataManager.GetString(_key, NameKey, _Name);
            _ThumbnailAssetName = GDEDataManager.GetString(_key, ThumbnailAssetNameKey, _ThumbnailAssetName);
            _ImageAssetName = GDEDataManager.GetString(_key, ImageAssetNameKey, _ImageAssetName);
            _DetailPrefabName = GDEDataManager.GetString(_key, DetailPrefabNameKey, _DetailPrefabName);
            _Attribute = GDEDataManager.GetString(_key, AttributeKey, _Attribute);
            _GetAt = GDEDataManager.GetString(_key, GetAtKey, _GetAt);
		}

		// Creates a new GDEItemData instance from this one
		public GDEItemData ShallowClone()
		{
			// A new Guid gives the copy its own key, which the constructor registers; the
			// initializer then assigns each property through its setter. Setters only write when
			// the value differs from the fresh field, so copying Count = 0, IsPicked = false or a
			// null Name stores nothing for that field under the new key.
			GDEItemData item = new GDEItemData(System.Guid.NewGuid().ToString())
			{
				IsPicked = IsPicked, Id = Id, FirstCount = FirstCount, Count = Count, Name = Name, ThumbnailAssetName = ThumbnailAssetName, ImageAssetName = ImageAssetName, DetailPrefabName = DetailPrefabName, Attribute = Attribute, GetAt = GetAt, 
			};
			return item;
		}

		// Creates a copy of this instance where all members are
		// a deep copy of the data
		public GDEItemData DeepClone()
		{
			// Returns the same result as ShallowClone; all ten fields are bool, int or string.
			return ShallowClone();
		}


        /// <summary>
        /// Asks the manager to restore the default for this key and field, then fetches the whole
        /// entry and copies only IsPicked back.
        /// </summary>
        public void Reset_IsPicked()
        {
            GDEDataManager.ResetToDefault(_key, IsPickedKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            // Written to the field directly, so the setter does not run and SetBool is not called
            // with the restored value.
            dict.TryGetBool(IsPickedKey, out _IsPicked );
            
        }
        

        /// <summary>
        /// Follows the same steps as Reset_IsPicked, for the int field Id.
        /// </summary>
        public void Reset_Id()
        {
            GDEDataManager.ResetToDefault(_key, IdKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(IdKey, out _Id );
            
        }
        

        public void Reset_FirstCount()
        {
            GDEDataManager.ResetToDefault(_key, FirstCountKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(FirstCountKey, out _FirstCount );
            
        }
        

        public void Reset_Count()
        {
            GDEDataManager.ResetToDefault(_key, CountKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(CountKey, out _Count );
            
        }
        

        /// <summary>
        /// Follows the same steps for Name; the string is read back with TryGetString.
        /// </summary>
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(NameKey, out _Name );
            
        }
        

        public void Reset_ThumbnailAssetName()
        {
            GDEDataManager.ResetToDefault(_key, ThumbnailAssetNameKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(ThumbnailAssetNameKey, out _ThumbnailAssetName );
            
        }
        

        public void Reset_ImageAssetName()
        {
            GDEDataManager.ResetToDefault(_key, ImageAssetNameKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(ImageAssetNameKey, out _ImageAssetName );
            
        }
        

        public void Reset_DetailPrefabName()
        {
            GDEDataManager.ResetToDefault(_key, DetailPrefabNameKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(DetailPrefabNameKey, out _DetailPrefabName );
            
        }
        

        public void Reset_Attribute()
        {
            GDEDataManager.ResetToDefault(_key, AttributeKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(AttributeKey, out _Attribute );
            
        }
        

        /// <summary>
        /// Follows the same steps for GetAt, the last of the ten per-field resets.
        /// </summary>
        public void Reset_GetAt()
        {
            GDEDataManager.ResetToDefault(_key, GetAtKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(GetAtKey, out _GetAt );
            
        }
        


		public void ResetAll()
		{
			// Removes this key's registration under the schema name before the fields are
			// reloaded.
			GDEDataManager.DeregisterItem(this.SchemaName(), _key) ;

			Dictionary<string, object> dict;
			// The fetched entry can be null; LoadFromDict then skips the dictionary and only reads
			// saved data.
			GDEDataManager.Get(_key, out dict);

			// Reloads all ten fields through the same path as the initial load.
			LoadFromDict(_key, dict);
		}
	}
}
