namespace GameDataEditor
{
    using System.Collections.Generic;

	// Wrapper for the HintMeta schema
	public class GDEHintMetaData : IGDEData
	{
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
                    GDEDataManager.SetInt(_key, IdKey, _Id);
                }
            }
        }




		// Constructor for a new GDEHintMetaData instance
		public GDEHintMetaData(string key) : base(key)
		{
			// Each instance registers under its key as soon as it is built, clones included.
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		// Serialize the instance to a dictionary
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> saveDict = new Dictionary<string, object>();
			saveDict.Add("_gdeSchema", "HintMeta");

            saveDict.Merge(true, Id.ToGDEDict(IdKey));

			return saveDict;
		}

		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		// Load an GDEHintMetaData instance from the dictionary and data
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
            // Values read here only serve as fallbacks, because LoadFromSavedData runs next and
            // saved values win.
            dict.TryGetInt(IdKey, out _Id );
            
			LoadFromSavedData(dataKey);

		}

		// Load an GDEHintMetaData instance from the saved data overriding duplicates
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

            // The current field is passed as the fallback, so a key with no saved value keeps what
            // is already loaded.
            _Id = GDEDataManager.GetInt(_key, IdKey, _Id);
		}

		// Creates a new GDEHintMetaData instance from this one
		public GDEHintMetaData ShallowClone()
		{
			// The clone gets a new GUID key. Its setters write to the store only when a value
			// differs from the field default, so an Id of 0 is never stored for the clone.
			GDEHintMetaData item = new GDEHintMetaData(System.Guid.NewGuid().ToString())
			{
				Id = Id, 
			};
			return item;
		}

		// Creates a copy of this instance where all members are
		// a deep copy of the data
		public GDEHintMetaData DeepClone()
		{
			// Id is an int, so the shallow copy already copies everything.
			return ShallowClone();
		}


        public void Reset_Id()
        {
            // The default is restored in the store before the field is read back, so the field
            // matches the store afterwards.
            GDEDataManager.ResetToDefault(_key, IdKey);
            
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(IdKey, out _Id );
            
        }
        


		public void ResetAll()
		{
			// After deregistering, the record is reloaded through LoadFromDict, which falls back
			// to saved data when no dictionary is returned.
			GDEDataManager.DeregisterItem(this.SchemaName(), _key) ;

			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);

			LoadFromDict(_key, dict);
		}
	}
}
