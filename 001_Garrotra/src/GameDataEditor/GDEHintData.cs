/*
 * Holds one "Hint" game-data record as plain fields and keeps it in step with GDEDataManager.
 * Building an instance with an item key registers it under its schema name. LoadFromDict fills the
 * fields from a supplied dictionary and then overlays the manager's values through
 * LoadFromSavedData, while SaveToDict flattens the fields into a dictionary tagged with the schema
 * name. Each property setter forwards a changed value to the manager under the item key and the
 * field's name string, and the Reset methods re-read one field or all of them after the manager is
 * told to restore defaults. The name strings at the end of the class are the keys shared by all of
 * these paths.
 */
using System.Collections.Generic;
using System;

namespace GameDataEditor
{
    /// <summary>
    /// IGDEData serves as a base class here rather than an interface: the constructor chains to
    /// base(key), several members are overrides, and the item key _key used in every manager call
    /// is inherited from it.
    /// </summary>
    public class GDEHintData : IGDEData
    {
        /// <summary>
        /// The fields _IsUnlock through _urlParam hold the in-memory values the getters return; the
        /// load and reset methods write them directly, bypassing the setters, so loading never
        /// triggers a manager write.
        /// </summary>
        private bool _IsUnlock;
        private int _Condition1;
        private int _Condition2;
        private int _Condition3;
        private int _Condition4;
        private int _Condition5;
        private int _Condition6;
        private int _Condition7;
        private int _Condition8;
        private int _Condition9;
        private int _Condition10;
        private int _Condition11;
        private int _Condition12;
        private int _Condition13;
        private int _Condition14;
        private int _Condition15;
        private int _Condition16;
        private int _Condition17;
        private int _Condition18;
        private int _Condition19;
        private int _Condition20;
        private int _Condition21;
        private int _Condition22;
        private int _Condition23;
        private int _Condition24;
        private int _Condition25;
        /// <summary>
        /// _Key is a data field stored under the name "Key" and is not the item's identity; the
        /// identity is the inherited _key that addresses every manager call, so confusing the two
        /// would change which record gets touched.
        /// </summary>
        private string _Key;
        private string _urlParam;

        public bool IsUnlock
        {
            get { return _IsUnlock; }
            set
            {
                // Writes only on change: assigning the value already held skips the manager call,
                // so setting true twice in a row produces a single SetBool.
                if (_IsUnlock != value)
                {
                    _IsUnlock = value;
                    GDEDataManager.SetBool(_key, IsUnlockKey, _IsUnlock );
                }
            }
        }

        /// <summary>
        /// Condition1 to Condition25 follow the IsUnlock pattern with SetInt; adding a twenty-sixth
        /// would need a field, a property, a name string, a SaveToDict entry, a line in each load
        /// method, a clone assignment and a Reset method.
        /// </summary>
        public int Condition1
        {
            get { return _Condition1; }
            set
            {
                if (_Condition1 != value)
                {
                    _Condition1 = value;
                    // The field is sent after assignment, so the manager receives exactly what is
                    // now in memory; for example, Condition1 = 3 when it was 0 sends SetInt(_key,
                    // "Condition1", 3).
                    GDEDataManager.SetInt(_key, Condition1Key, _Condition1 );
                }
            }
        }

        public int Condition2
        {
            get { return _Condition2; }
            set
            {
                if (_Condition2 != value)
                {
                    _Condition2 = value;
                    GDEDataManager.SetInt(_key, Condition2Key, _Condition2 );
                }
            }
        }

        public int Condition3
        {
            get { return _Condition3; }
            set
            {
                if (_Condition3 != value)
                {
                    _Condition3 = value;
                    GDEDataManager.SetInt(_key, Condition3Key, _Condition3 );
                }
            }
        }

        public int Condition4
        {
            get { return _Condition4; }
            set
            {
                if (_Condition4 != value)
                {
                    _Condition4 = value;
                    GDEDataManager.SetInt(_key, Condition4Key, _Condition4 );
                }
            }
        }

        public int Condition5
        {
            get { return _Condition5; }
            set
            {
                if (_Condition5 != value)
                {
                    _Condition5 = value;
                    GDEDataManager.SetInt(_key, Condition5Key, _Condition5 );
                }
            }
        }

        public int Condition6
        {
            get { return _Condition6; }
            set
            {
                if (_Condition6 != value)
                {
                    _Condition6 = value;
                    GDEDataManager.SetInt(_key, Condition6Key, _Condition6 );
                }
            }
        }

        public int Condition7
        {
            get { return _Condition7; }
            set
            {
                if (_Condition7 != value)
                {
                    _Condition7 = value;
                    GDEDataManager.SetInt(_key, Condition7Key, _Condition7 );
                }
            }
        }

        public int Condition8
        {
            get { return _Condition8; }
            set
            {
                if (_Condition8 != value)
                {
                    _Condition8 = value;
                    GDEDataManager.SetInt(_key, Condition8Key, _Condition8 );
                }
            }
        }

        public int Condition9
        {
            get { return _Condition9; }
            set
            {
                if (_Condition9 != value)
                {
                    _Condition9 = value;
                    GDEDataManager.SetInt(_key, Condition9Key, _Condition9 );
                }
            }
        }

        public int Condition10
        {
            get { return _Condition10; }
            set
            {
                if (_Condition10 != value)
                {
                    _Condition10 = value;
                    GDEDataManager.SetInt(_key, Condition10Key, _Condition10 );
                }
            }
        }

        public int Condition11
        {
            get { return _Condition11; }
            set
            {
                if (_Condition11 != value)
                {
                    _Condition11 = value;
                    GDEDataManager.SetInt(_key, Condition11Key, _Condition11 );
                }
            }
        }

        public int Condition12
        {
            get { return _Condition12; }
            set
            {
                if (_Condition12 != value)
                {
                    _Condition12 = value;
                    GDEDataManager.SetInt(_key, Condition12Key, _Condition12 );
                }
            }
        }

        public int Condition13
        {
            get { return _Condition13; }
            set
            {
                if (_Condition13 != value)
                {
                    _Condition13 = value;
                    GDEDataManager.SetInt(_key, Condition13Key, _Condition13 );
                }
            }
        }

        public int Condition14
        {
            get { return _Condition14; }
            set
            {
                if (_Condition14 != value)
                {
                    _Condition14 = value;
                    GDEDataManager.SetInt(_key, Condition14Key, _Condition14 );
                }
            }
        }

        public int Condition15
        {
            get { return _Condition15; }
            set
            {
                if (_Condition15 != value)
                {
                    _Condition15 = value;
                    GDEDataManager.SetInt(_key, Condition15Key, _Condition15 );
                }
            }
        }

        public int Condition16
        {
            get { return _Condition16; }
            set
            {
                if (_Condition16 != value)
                {
                    _Condition16 = value;
                    GDEDataManager.SetInt(_key, Condition16Key, _Condition16 );
                }
            }
        }

        public int Condition17
        {
            get { return _Condition17; }
            set
            {
                if (_Condition17 != value)
                {
                    _Condition17 = value;
                    GDEDataManager.SetInt(_key, Condition17Key, _Condition17 );
                }
            }
        }

        public int Condition18
        {
            get { return _Condition18; }
            set
            {
                if (_Condition18 != value)
                {
                    _Condition18 = value;
                    GDEDataManager.SetInt(_key, Condition18Key, _Condition18 );
                }
            }
        }

        public int Condition19
        {
            get { return _Condition19; }
            set
            {
                if (_Condition19 != value)
                {
                    _Condition19 = value;
                    GDEDataManager.SetInt(_key, Condition19Key, _Condition19 );
                }
            }
        }

        public int Condition20
        {
            get { return _Condition20; }
            set
            {
                if (_Condition20 != value)
                {
                    _Condition20 = value;
                    GDEDataManager.SetInt(_key, Condition20Key, _Condition20 );
                }
            }
        }

        public int Condition21
        {
            get { return _Condition21; }
            set
            {
                if (_Condition21 != value)
                {
                    _Condition21 = value;
                    GDEDataManager.SetInt(_key, Condition21Key, _Condition21 );
                }
            }
        }

        public int Condition22
        {
            get { return _Condition22; }
            set
            {
                if (_Condition22 != value)
                {
                    _Condition22 = value;
                    GDEDataManager.SetInt(_key, Condition22Key, _Condition22 );
                }
            }
        }

        public int Condition23
        {
            get { return _Condition23; }
            set
            {
                if (_Condition23 != value)
                {
                    _Condition23 = value;
                    GDEDataManager.SetInt(_key, Condition23Key, _Condition23 );
                }
            }
        }

        public int Condition24
        {
            get { return _Condition24; }
            set
            {
                if (_Condition24 != value)
                {
                    _Condition24 = value;
                    GDEDataManager.SetInt(_key, Condition24Key, _Condition24 );
                }
            }
        }

        public int Condition25
        {
            get { return _Condition25; }
            set
            {
                if (_Condition25 != value)
                {
                    _Condition25 = value;
                    GDEDataManager.SetInt(_key, Condition25Key, _Condition25 );
                }
            }
        }

        public string Key
        {
            get { return _Key; }
            set
            {
                // For strings, != compares contents, so assigning an equal but separate string
                // makes no call, and assigning null when the field is already null makes none
                // either.
                if (_Key != value)
                {
                    _Key = value;
                    GDEDataManager.SetString(_key, KeyKey, _Key );
                }
            }
        }

        /// <summary>
        /// Same pattern as Key: null and any non-null string compare unequal, so assigning null
        /// over a stored string does send SetString with null.
        /// </summary>
        public string urlParam
        {
            get { return _urlParam; }
            set
            {
                if (_urlParam != value)
                {
                    _urlParam = value;
                    GDEDataManager.SetString(_key, urlParamKey, _urlParam );
                }
            }
        }

        /// <summary>
        /// Registration happens at construction, using the schema name from SchemaName and the
        /// given key; because ShallowClone goes through this constructor, each clone is registered
        /// under its own Guid-based key too.
        /// </summary>
        public GDEHintData( string key )
			:base(key)
        {
            GDEDataManager.RegisterItem( this.SchemaName(), key );
        }

        /// <summary>
        /// Starts the dictionary with a "_gdeSchema" entry of "Hint", then merges one small
        /// dictionary per field, built by ToGDEDict with the field's name string. Values are read
        /// through the public getters, so the result reflects in-memory state, not a fresh read
        /// from the manager.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var data = new Dictionary<string, object>() { { "_gdeSchema", "Hint" } };
            // All 28 field dictionaries go into one Merge call; a field left out of this list
            // would be missing from the saved record.
            data.Merge( true, IsUnlock.ToGDEDict( IsUnlockKey ), Condition1.ToGDEDict( Condition1Key ), Condition2.ToGDEDict( Condition2Key ), Condition3.ToGDEDict( Condition3Key ), Condition4.ToGDEDict( Condition4Key ), Condition5.ToGDEDict( Condition5Key ), Condition6.ToGDEDict( Condition6Key ), Condition7.ToGDEDict( Condition7Key ), Condition8.ToGDEDict( Condition8Key ), Condition9.ToGDEDict( Condition9Key ), Condition10.ToGDEDict( Condition10Key ), Condition11.ToGDEDict( Condition11Key ), Condition12.ToGDEDict( Condition12Key ), Condition13.ToGDEDict( Condition13Key ), Condition14.ToGDEDict( Condition14Key ), Condition15.ToGDEDict( Condition15Key ), Condition16.ToGDEDict( Condition16Key ), Condition17.ToGDEDict( Condition17Key ), Condition18.ToGDEDict( Condition18Key ), Condition19.ToGDEDict( Condition19Key ), Condition20.ToGDEDict( Condition20Key ), Condition21.ToGDEDict( Condition21Key ), Condition22.ToGDEDict( Condition22Key ), Condition23.ToGDEDict( Condition23Key ), Condition24.ToGDEDict( Condition24Key ), Condition25.ToGDEDict( Condition25Key ), Key.ToGDEDict( KeyKey ), urlParam.ToGDEDict( urlParamKey ) );
            return data;
        }

        /// <summary>
        /// The body is empty, so calling this on a hint does nothing whatever rebuildKeyList is.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            
        }

        /// <summary>
        /// Loads in two stages: the dictionary supplies base values, then LoadFromSavedData runs
        /// with those values already in the fields. A null dictionary skips the first stage, so the
        /// fields keep what they held before and only the manager pass runs.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
        {
            // Set before the null check so both branches address the manager with the new key.
            _key = dataKey;
            if ( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }
            // Each TryGet takes an out parameter, which the language requires the call to assign,
            // so every field is overwritten in this stage even when its entry is absent from dict.
            dict.TryGetBool( IsUnlockKey, out _IsUnlock );
            dict.TryGetInt( Condition1Key, out _Condition1 );
            dict.TryGetInt( Condition2Key, out _Condition2 );
            dict.TryGetInt( Condition3Key, out _Condition3 );
            dict.TryGetInt( Condition4Key, out _Condition4 );
            dict.TryGetInt( Condition5Key, out _Condition5 );
            dict.TryGetInt( Condition6Key, out _Condition6 );
            dict.TryGetInt( Condition7Key, out _Condition7 );
            dict.TryGetInt( Condition8Key, out _Condition8 );
            dict.TryGetInt( Condition9Key, out _Condition9 );
            dict.TryGetInt( Condition10Key, out _Condition10 );
            dict.TryGetInt( Condition11Key, out _Condition11 );
            dict.TryGetInt( Condition12Key, out _Condition12 );
            dict.TryGetInt( Condition13Key, out _Condition13 );
            dict.TryGetInt( Condition14Key, out _Condition14 );
            dict.TryGetInt( Condition15Key, out _Condition15 );
            dict.TryGetInt( Condition16Key, out _Condition16 );
            dict.TryGetInt( Condition17Key, out _Condition17 );
            dict.TryGetInt( Condition18Key, out _Condition18 );
            dict.TryGetInt( Condition19Key, out _Condition19 );
            dict.TryGetInt( Condition20Key, out _Condition20 );
            dict.TryGetInt( Condition21Key, out _Condition21 );
            dict.TryGetInt( Condition22Key, out _Condition22 );
            dict.TryGetInt( Condition23Key, out _Condition23 );
            dict.TryGetInt( Condition24Key, out _Condition24 );
            dict.TryGetInt( Condition25Key, out _Condition25 );
            dict.TryGetString( KeyKey, out _Key );
            dict.TryGetString( urlParamKey, out _urlParam );
            // Runs last so the values just read from dict are in the fields when LoadFromSavedData
            // passes them as the third argument of each Get call.
            LoadFromSavedData( dataKey );
        }

        /// <summary>
        /// Re-reads every field from the manager for dataKey, passing each Get call the field's
        /// current value as its third argument and storing the result back into the field.
        /// Assignments go to the fields, not the properties, so no Set calls are issued.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            // Assigned here as well because this public method can run without LoadFromDict, and
            // every Get below is addressed with _key.
            _key = dataKey;
            _IsUnlock = GDEDataManager.GetBool( _key, IsUnlockKey, _IsUnlock );
            _Condition1 = GDEDataManager.GetInt( _key, Condition1Key, _Condition1 );
            _Condition2 = GDEDataManager.GetInt( _key, Condition2Key, _Condition2 );
            _Condition3 = GDEDataManager.GetInt( _key, Condition3Key, _Condition3 );
            _Condition4 = GDEDataManager.GetInt( _key, Condition4Key, _Condition4 );
            _Condition5 = GDEDataManager.GetInt( _key, Condition5Key, _Condition5 );
            _Condition6 = GDEDataManager.GetInt( _key, Condition6Key, _Condition6 );
            _Condition7 = GDEDataManager.GetInt( _key, Condition7Key, _Condition7 );
            _Condition8 = GDEDataManager.GetInt( _key, Condition8Key, _Condition8 );
            _Condition9 = GDEDataManager.GetInt( _key, Condition9Key, _Condition9 );
            _Condition10 = GDEDataManager.GetInt( _key, Condition10Key, _Condition10 );
            _Condition11 = GDEDataManager.GetInt( _key, Condition11Key, _Condition11 );
            _Condition12 = GDEDataManager.GetInt( _key, Condition12Key, _Condition12 );
            _Condition13 = GDEDataManager.GetInt( _key, Condition13Key, _Condition13 );
            _Condition14 = GDEDataManager.GetInt( _key, Condition14Key, _Condition14 );
            _Condition15 = GDEDataManager.GetInt( _key, Condition15Key, _Condition15 );
            _Condition16 = GDEDataManager.GetInt( _key, Condition16Key, _Condition16 );
            _Condition17 = GDEDataManager.GetInt( _key, Condition17Key, _Condition17 );
            _Condition18 = GDEDataManager.GetInt( _key, Condition18Key, _Condition18 );
            _Condition19 = GDEDataManager.GetInt( _key, Condition19Key, _Condition19 );
            _Condition20 = GDEDataManager.GetInt( _key, Condition20Key, _Condition20 );
            _Condition21 = GDEDataManager.GetInt( _key, Condition21Key, _Condition21 );
            _Condition22 = GDEDataManager.GetInt( _key, Condition22Key, _Condition22 );
            _Condition23 = GDEDataManager.GetInt( _key, Condition23Key, _Condition23 );
            _Condition24 = GDEDataManager.GetInt( _key, Condition24Key, _Condition24 );
            _Condition25 = GDEDataManager.GetInt( _key, Condition25Key, _Condition25 );
            _Key = GDEDataManager.GetString( _key, KeyKey, _Key );
            _urlParam = GDEDataManager.GetString( _key, urlParamKey, _urlParam );
        }

        /// <summary>
        /// Creates a new registered item under a fresh Guid string key and copies each field
        /// through the object initializer. The initializer runs after the constructor, so each
        /// assignment goes through a setter and is compared with the new object's defaults (false,
        /// 0, null): copying Condition3 = 0 makes no call, while Condition3 = 5 sends SetInt(_key,
        /// "Condition3", 5) on the clone.
        /// </summary>
        public GDEHintData ShallowClone()
	    {
            return new GDEHintData(Guid.NewGuid().ToString()) { IsUnlock = IsUnlock, Condition1 = Condition1, Condition2 = Condition2, Condition3 = Condition3, Condition4 = Condition4, Condition5 = Condition5, Condition6 = Condition6, Condition7 = Condition7, Condition8 = Condition8, Condition9 = Condition9, Condition10 = Condition10, Condition11 = Condition11, Condition12 = Condition12, Condition13 = Condition13, Condition14 = Condition14, Condition15 = Condition15, Condition16 = Condition16, Condition17 = Condition17, Condition18 = Condition18, Condition19 = Condition19, Condition20 = Condition20, Condition21 = Condition21, Condition22 = Condition22, Condition23 = Condition23, Condition24 = Condition24, Condition25 = Condition25, Key = Key, urlParam = urlParam };
	    }

        /// <summary>
        /// Delegates to ShallowClone: every field is a bool, an int or an immutable string, so the
        /// shallow copy shares no mutable state with the source.
        /// </summary>
        public GDEHintData DeepClone()
        {
            return this.ShallowClone();
        }

        /// <summary>
        /// Order matters: the manager resets the entry first, then the dictionary for _key is
        /// fetched and only IsUnlock is read back, so other fields keep their in-memory values.
        /// Reading straight into the field skips the setter, so the restored value is not sent back
        /// to the manager as a new SetBool.
        /// </summary>
        public void Reset_IsUnlock()
        {
            GDEDataManager.ResetToDefault(_key, IsUnlockKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The out parameter overwrites _IsUnlock even if the fetched dictionary lacks the
            // entry.
            dict.TryGetBool(IsUnlockKey, out _IsUnlock);
        }

        /// <summary>
        /// Follows the same three steps as Reset_IsUnlock, reading back with TryGetInt; each of
        /// Reset_Condition1 to Reset_Condition25 touches only its own field and name string.
        /// </summary>
        public void Reset_Condition1()
        {
            GDEDataManager.ResetToDefault(_key, Condition1Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition1Key, out _Condition1);
        }

        public void Reset_Condition2()
        {
            GDEDataManager.ResetToDefault(_key, Condition2Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition2Key, out _Condition2);
        }

        public void Reset_Condition3()
        {
            GDEDataManager.ResetToDefault(_key, Condition3Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition3Key, out _Condition3);
        }

        public void Reset_Condition4()
        {
            GDEDataManager.ResetToDefault(_key, Condition4Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition4Key, out _Condition4);
        }

        public void Reset_Condition5()
        {
            GDEDataManager.ResetToDefault(_key, Condition5Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition5Key, out _Condition5);
        }

        public void Reset_Condition6()
        {
            GDEDataManager.ResetToDefault(_key, Condition6Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition6Key, out _Condition6);
        }

        public void Reset_Condition7()
        {
            GDEDataManager.ResetToDefault(_key, Condition7Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition7Key, out _Condition7);
        }

        public void Reset_Condition8()
        {
            GDEDataManager.ResetToDefault(_key, Condition8Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition8Key, out _Condition8);
        }

        public void Reset_Condition9()
        {
            GDEDataManager.ResetToDefault(_key, Condition9Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition9Key, out _Condition9);
        }

        public void Reset_Condition10()
        {
            GDEDataManager.ResetToDefault(_key, Condition10Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition10Key, out _Condition10);
        }

        public void Reset_Condition11()
        {
            GDEDataManager.ResetToDefault(_key, Condition11Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition11Key, out _Condition11);
        }

        public void Reset_Condition12()
        {
            GDEDataManager.ResetToDefault(_key, Condition12Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition12Key, out _Condition12);
        }

        public void Reset_Condition13()
        {
            GDEDataManager.ResetToDefault(_key, Condition13Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition13Key, out _Condition13);
        }

        public void Reset_Condition14()
        {
            GDEDataManager.ResetToDefault(_key, Condition14Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition14Key, out _Condition14);
        }

        public void Reset_Condition15()
        {
            GDEDataManager.ResetToDefault(_key, Condition15Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition15Key, out _Condition15);
        }

        public void Reset_Condition16()
        {
            GDEDataManager.ResetToDefault(_key, Condition16Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition16Key, out _Condition16);
        }

        public void Reset_Condition17()
        {
            GDEDataManager.ResetToDefault(_key, Condition17Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition17Key, out _Condition17);
        }

        public void Reset_Condition18()
        {
            GDEDataManager.ResetToDefault(_key, Condition18Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition18Key, out _Condition18);
        }

        public void Reset_Condition19()
        {
            GDEDataManager.ResetToDefault(_key, Condition19Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition19Key, out _Condition19);
        }

        public void Reset_Condition20()
        {
            GDEDataManager.ResetToDefault(_key, Condition20Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition20Key, out _Condition20);
        }

        public void Reset_Condition21()
        {
            GDEDataManager.ResetToDefault(_key, Condition21Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition21Key, out _Condition21);
        }

        public void Reset_Condition22()
        {
            GDEDataManager.ResetToDefault(_key, Condition22Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition22Key, out _Condition22);
        }

        public void Reset_Condition23()
        {
            GDEDataManager.ResetToDefault(_key, Condition23Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition23Key, out _Condition23);
        }

        public void Reset_Condition24()
        {
            GDEDataManager.ResetToDefault(_key, Condition24Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition24Key, out _Condition24);
        }

        public void Reset_Condition25()
        {
            GDEDataManager.ResetToDefault(_key, Condition25Key);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(Condition25Key, out _Condition25);
        }

        /// <summary>
        /// Resets the data field "Key" only; the item's identity _key, which addresses the manager,
        /// is left unchanged.
        /// </summary>
        public void Reset_Key()
        {
            GDEDataManager.ResetToDefault(_key, KeyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(KeyKey, out _Key);
        }

        /// <summary>
        /// Reads back with TryGetString, so afterwards _urlParam holds the string from the
        /// manager's dictionary for _key, not any value previously set on this object.
        /// </summary>
        public void Reset_urlParam()
        {
            GDEDataManager.ResetToDefault(_key, urlParamKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(urlParamKey, out _urlParam);
        }

        /// <summary>
        /// Resets the whole item by deregistering it under its schema and key, fetching the
        /// manager's dictionary for _key and reloading through LoadFromDict, which ends by running
        /// LoadFromSavedData. RegisterItem is not called again here; only the constructor
        /// registers.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.DeregisterItem(this.SchemaName(), _key);
            Dictionary<string, object> dict;
            // dict is passed on unchecked; if it comes back null, LoadFromDict's null branch skips
            // the dictionary stage and only the manager pass runs.
            GDEDataManager.Get( _key, out dict );
            LoadFromDict( _key, dict );
        }

        /// <summary>
        /// These field name strings are shared by the setters, SaveToDict, both load methods and
        /// the Reset methods. They are private static but neither readonly nor const, and changing
        /// a value changes the name under which that field is stored and looked up, so entries
        /// saved under the old name would no longer match.
        /// </summary>
        private static string IsUnlockKey = "IsUnlock";
        private static string Condition1Key = "Condition1";
        private static string Condition2Key = "Condition2";
        private static string Condition3Key = "Condition3";
        private static string Condition4Key = "Condition4";
        private static string Condition5Key = "Condition5";
        private static string Condition6Key = "Condition6";
        private static string Condition7Key = "Condition7";
        private static string Condition8Key = "Condition8";
        private static string Condition9Key = "Condition9";
        private static string Condition10Key = "Condition10";
        private static string Condition11Key = "Condition11";
        private static string Condition12Key = "Condition12";
        private static string Condition13Key = "Condition13";
        private static string Condition14Key = "Condition14";
        private static string Condition15Key = "Condition15";
        private static string Condition16Key = "Condition16";
        private static string Condition17Key = "Condition17";
        private static string Condition18Key = "Condition18";
        private static string Condition19Key = "Condition19";
        private static string Condition20Key = "Condition20";
        private static string Condition21Key = "Condition21";
        private static string Condition22Key = "Condition22";
        private static string Condition23Key = "Condition23";
        private static string Condition24Key = "Condition24";
        private static string Condition25Key = "Condition25";
        /// <summary>
        /// KeyKey names the data field "Key"; it has nothing to do with the item's identity _key.
        /// </summary>
        private static string KeyKey = "Key";
        private static string urlParamKey = "urlParam";
    }
}
