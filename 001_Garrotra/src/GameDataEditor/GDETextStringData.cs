// Auto-generated from Schema 'TextString'
// Generated at 07/23/2018 20:15:59
// Any changes to this file will be overwritten!

using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
namespace GameDataEditor
{
	/// <summary>
	/// Holds one piece of text in eighteen variants named by language codes, and keeps each variant
	/// in step with GDEDataManager under this item's _key. Assigning a property writes the new
	/// value through with SetString. LoadFromDict fills the fields from a dictionary and then runs
	/// LoadFromSavedData, which reads each field again from GDEDataManager. SaveToDict turns the
	/// fields back into a dictionary tagged with the schema name. Each per-field Reset method calls
	/// ResetToDefault and rereads that one field, ResetAll deregisters the item and reloads all of
	/// them, and ShallowClone copies every variant into a new item under a fresh GUID key.
	/// </summary>
	public class GDETextStringData : IGDEData
	{
		/// <summary>
		/// Backing fields for the eighteen variants. The load and reset methods assign them
		/// directly rather than through the setters, so those paths never call SetString.
		/// </summary>
		private string _ja;
		private string _en;
		private string _es;
		private string _pt;
		private string _de;
		private string _fr;
		private string _it;
		private string _ru;
		private string _nl;
		private string _tr;
		private string _ar;
		private string _hi;
		private string _th;
		private string _vi;
		private string _id;
		private string _zh_Hant;
		private string _zh_Hans;
		private string _ko;
		/// <summary>
		/// Each setter compares with the stored value first and calls SetString only when it
		/// changes, so assigning the same string twice makes one write; assigning null over a
		/// non-null value also counts as a change and is written.
		/// </summary>
		public string ja
		{
			get { return _ja; }
			set
			{
				if (_ja != value)
				{
					_ja = value;
					GDEDataManager.SetString(_key, jaKey, _ja);
				}
			}
		}
		public string en
		{
			get { return _en; }
			set
			{
				if (_en != value)
				{
					_en = value;
					GDEDataManager.SetString(_key, enKey, _en);
				}
			}
		}
		public string es
		{
			get { return _es; }
			set
			{
				if (_es != value)
				{
					_es = value;
					GDEDataManager.SetString(_key, esKey, _es);
				}
			}
		}
		public string pt
		{
			get { return _pt; }
			set
			{
				if (_pt != value)
				{
					_pt = value;
					GDEDataManager.SetString(_key, ptKey, _pt);
				}
			}
		}
		public string de
		{
			get { return _de; }
			set
			{
				if (_de != value)
				{
					_de = value;
					GDEDataManager.SetString(_key, deKey, _de);
				}
			}
		}
		public string fr
		{
			get { return _fr; }
			set
			{
				if (_fr != value)
				{
					_fr = value;
					GDEDataManager.SetString(_key, frKey, _fr);
				}
			}
		}
		public string it
		{
			get { return _it; }
			set
			{
				if (_it != value)
				{
					_it = value;
					GDEDataManager.SetString(_key, itKey, _it);
				}
			}
		}
		public string ru
		{
			get { return _ru; }
			set
			{
				if (_ru != value)
				{
					_ru = value;
					GDEDataManager.SetString(_key, ruKey, _ru);
				}
			}
		}
		public string nl
		{
			get { return _nl; }
			set
			{
				if (_nl != value)
				{
					_nl = value;
					GDEDataManager.SetString(_key, nlKey, _nl);
				}
			}
		}
		public string tr
		{
			get { return _tr; }
			set
			{
				if (_tr != value)
				{
					_tr = value;
					GDEDataManager.SetString(_key, trKey, _tr);
				}
			}
		}
		public string ar
		{
			get { return _ar; }
			set
			{
				if (_ar != value)
				{
					_ar = value;
					GDEDataManager.SetString(_key, arKey, _ar);
				}
			}
		}
		public string hi
		{
			get { return _hi; }
			set
			{
				if (_hi != value)
				{
					_hi = value;
					GDEDataManager.SetString(_key, hiKey, _hi);
				}
			}
		}
		public string th
		{
			get { return _th; }
			set
			{
				if (_th != value)
				{
					_th = value;
					GDEDataManager.SetString(_key, thKey, _th);
				}
			}
		}
		public string vi
		{
			get { return _vi; }
			set
			{
				if (_vi != value)
				{
					_vi = value;
					GDEDataManager.SetString(_key, viKey, _vi);
				}
			}
		}
		public string id
		{
			get { return _id; }
			set
			{
				if (_id != value)
				{
					_id = value;
					GDEDataManager.SetString(_key, idKey, _id);
				}
			}
		}
		/// <summary>
		/// The two Chinese variants keep an underscore in both the property name and the key
		/// string, so these names must stay identical wherever they are matched.
		/// </summary>
		public string zh_Hant
		{
			get { return _zh_Hant; }
			set
			{
				if (_zh_Hant != value)
				{
					_zh_Hant = value;
					GDEDataManager.SetString(_key, zh_HantKey, _zh_Hant);
				}
			}
		}
		public string zh_Hans
		{
			get { return _zh_Hans; }
			set
			{
				if (_zh_Hans != value)
				{
					_zh_Hans = value;
					GDEDataManager.SetString(_key, zh_HansKey, _zh_Hans);
				}
			}
		}
		public string ko
		{
			get { return _ko; }
			set
			{
				if (_ko != value)
				{
					_ko = value;
					GDEDataManager.SetString(_key, koKey, _ko);
				}
			}
		}
		/// <summary>
		/// Each key string is used both as the field name passed to GDEDataManager and as the
		/// dictionary key in SaveToDict and LoadFromDict. Renaming one would stop it matching
		/// entries already stored under the old name.
		/// </summary>
		private static string jaKey = "ja";
		private static string enKey = "en";
		private static string esKey = "es";
		private static string ptKey = "pt";
		private static string deKey = "de";
		private static string frKey = "fr";
		private static string itKey = "it";
		private static string ruKey = "ru";
		private static string nlKey = "nl";
		private static string trKey = "tr";
		private static string arKey = "ar";
		private static string hiKey = "hi";
		private static string thKey = "th";
		private static string viKey = "vi";
		private static string idKey = "id";
		private static string zh_HantKey = "zh_Hant";
		private static string zh_HansKey = "zh_Hans";
		private static string koKey = "ko";

		/// <summary>
		/// The base constructor receives the key, and the item is then registered under the name
		/// returned by SchemaName(). ShallowClone relies on this to register each copy under its
		/// new key.
		/// </summary>
		public GDETextStringData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		/// <summary>
		/// Reads through the public getters, so it reflects whatever the fields hold now, including
		/// values set by LoadFromDict but not yet written to GDEDataManager.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// Schema tag stored with the values, alongside one entry per variant produced by
			// ToGDEDict.
			dict.Add("_gdeSchema", "TextString");
			//Save all the values

			dict.Merge(true, ja.ToGDEDict(jaKey));

			dict.Merge(true, en.ToGDEDict(enKey));

			dict.Merge(true, es.ToGDEDict(esKey));

			dict.Merge(true, pt.ToGDEDict(ptKey));

			dict.Merge(true, de.ToGDEDict(deKey));

			dict.Merge(true, fr.ToGDEDict(frKey));

			dict.Merge(true, it.ToGDEDict(itKey));

			dict.Merge(true, ru.ToGDEDict(ruKey));

			dict.Merge(true, nl.ToGDEDict(nlKey));

			dict.Merge(true, tr.ToGDEDict(trKey));

			dict.Merge(true, ar.ToGDEDict(arKey));

			dict.Merge(true, hi.ToGDEDict(hiKey));

			dict.Merge(true, th.ToGDEDict(thKey));

			dict.Merge(true, vi.ToGDEDict(viKey));

			dict.Merge(true, id.ToGDEDict(idKey));

			dict.Merge(true, zh_Hant.ToGDEDict(zh_HantKey));

			dict.Merge(true, zh_Hans.ToGDEDict(zh_HansKey));

			dict.Merge(true, ko.ToGDEDict(koKey));

			return dict;
		}
		/// <summary>
		/// Left empty because every field is a plain string, so there is nothing here to refresh.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// _key is assigned before the null check so that both branches, and any later setter
			// call, use dataKey.
			_key = dataKey;
			// A null dict skips the dictionary step and reads straight from GDEDataManager.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			//Load all the values
			dict.TryGetString(jaKey, out _ja);
			dict.TryGetString(enKey, out _en);
			dict.TryGetString(esKey, out _es);
			dict.TryGetString(ptKey, out _pt);
			dict.TryGetString(deKey, out _de);
			dict.TryGetString(frKey, out _fr);
			dict.TryGetString(itKey, out _it);
			dict.TryGetString(ruKey, out _ru);
			dict.TryGetString(nlKey, out _nl);
			dict.TryGetString(trKey, out _tr);
			dict.TryGetString(arKey, out _ar);
			dict.TryGetString(hiKey, out _hi);
			dict.TryGetString(thKey, out _th);
			dict.TryGetString(viKey, out _vi);
			dict.TryGetString(idKey, out _id);
			dict.TryGetString(zh_HantKey, out _zh_Hant);
			dict.TryGetString(zh_HansKey, out _zh_Hans);
			dict.TryGetString(koKey, out _ko);
			// Runs after the dictionary values are in place, because LoadFromSavedData passes each
			// field's current value as the third argument to GetString.
			LoadFromSavedData(dataKey);
		}
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// Each GetString call receives the field's current value as its third argument, so
			// whatever LoadFromDict just read is what gets passed in.
			_ja = GDEDataManager.GetString(_key, jaKey, _ja);
			_en = GDEDataManager.GetString(_key, enKey, _en);
			_es = GDEDataManager.GetString(_key, esKey, _es);
			_pt = GDEDataManager.GetString(_key, ptKey, _pt);
			_de = GDEDataManager.GetString(_key, deKey, _de);
			_fr = GDEDataManager.GetString(_key, frKey, _fr);
			_it = GDEDataManager.GetString(_key, itKey, _it);
			_ru = GDEDataManager.GetString(_key, ruKey, _ru);
			_nl = GDEDataManager.GetString(_key, nlKey, _nl);
			_tr = GDEDataManager.GetString(_key, trKey, _tr);
			_ar = GDEDataManager.GetString(_key, arKey, _ar);
			_hi = GDEDataManager.GetString(_key, hiKey, _hi);
			_th = GDEDataManager.GetString(_key, thKey, _th);
			_vi = GDEDataManager.GetString(_key, viKey, _vi);
			_id = GDEDataManager.GetString(_key, idKey, _id);
			_zh_Hant = GDEDataManager.GetString(_key, zh_HantKey, _zh_Hant);
			_zh_Hans = GDEDataManager.GetString(_key, zh_HansKey, _zh_Hans);
			_ko = GDEDataManager.GetString(_key, koKey, _ko);
		}
		
		public GDETextStringData ShallowClone()
		{
			// The fresh GUID gives the copy its own key, and the constructor registers it. The
			// initializer goes through the setters, which start from null. For example, if ja is
			// "x" and ko is null, only ja triggers SetString under the new key; ko matches the
			// initial null, so nothing is written for it.
			return new GDETextStringData(Guid.NewGuid().ToString())
			{
				ja = this.ja,
				en = this.en,
				es = this.es,
				pt = this.pt,
				de = this.de,
				fr = this.fr,
				it = this.it,
				ru = this.ru,
				nl = this.nl,
				tr = this.tr,
				ar = this.ar,
				hi = this.hi,
				th = this.th,
				vi = this.vi,
				id = this.id,
				zh_Hant = this.zh_Hant,
				zh_Hans = this.zh_Hans,
				ko = this.ko,
			};
		}
		/// <summary>
		/// Because every field is a string, this returns the same result as ShallowClone.
		/// </summary>
		public GDETextStringData DeepClone()
		{
			// no collections/lists can't do deep clone
			return ShallowClone();
		}
		
		/// <summary>
		/// Resets one variant: ResetToDefault runs first, then the item's dictionary is fetched and
		/// only _ja is reread from it. The value is assigned to the field directly, so it is not
		/// written back through SetString.
		/// </summary>
		public void Reset_ja()
		{
			GDEDataManager.ResetToDefault(_key, jaKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(jaKey, out _ja);
		}
		public void Reset_en()
		{
			GDEDataManager.ResetToDefault(_key, enKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(enKey, out _en);
		}
		public void Reset_es()
		{
			GDEDataManager.ResetToDefault(_key, esKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(esKey, out _es);
		}
		public void Reset_pt()
		{
			GDEDataManager.ResetToDefault(_key, ptKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(ptKey, out _pt);
		}
		public void Reset_de()
		{
			GDEDataManager.ResetToDefault(_key, deKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(deKey, out _de);
		}
		public void Reset_fr()
		{
			GDEDataManager.ResetToDefault(_key, frKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(frKey, out _fr);
		}
		public void Reset_it()
		{
			GDEDataManager.ResetToDefault(_key, itKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(itKey, out _it);
		}
		public void Reset_ru()
		{
			GDEDataManager.ResetToDefault(_key, ruKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(ruKey, out _ru);
		}
		public void Reset_nl()
		{
			GDEDataManager.ResetToDefault(_key, nlKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(nlKey, out _nl);
		}
		public void Reset_tr()
		{
			GDEDataManager.ResetToDefault(_key, trKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(trKey, out _tr);
		}
		public void Reset_ar()
		{
			GDEDataManager.ResetToDefault(_key, arKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(arKey, out _ar);
		}
		public void Reset_hi()
		{
			GDEDataManager.ResetToDefault(_key, hiKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(hiKey, out _hi);
		}
		public void Reset_th()
		{
			GDEDataManager.ResetToDefault(_key, thKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(thKey, out _th);
		}
		public void Reset_vi()
		{
			GDEDataManager.ResetToDefault(_key, viKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(viKey, out _vi);
		}
		public void Reset_id()
		{
			GDEDataManager.ResetToDefault(_key, idKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(idKey, out _id);
		}
		public void Reset_zh_Hant()
		{
			GDEDataManager.ResetToDefault(_key, zh_HantKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(zh_HantKey, out _zh_Hant);
		}
		public void Reset_zh_Hans()
		{
			GDEDataManager.ResetToDefault(_key, zh_HansKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(zh_HansKey, out _zh_Hans);
		}
		/// <summary>
		/// Same three steps as the other per-field resets, applied to the ko key and field.
		/// </summary>
		public void Reset_ko()
		{
			GDEDataManager.ResetToDefault(_key, koKey);
            GDEDataManager.Get(_key, out var dict);
			dict.TryGetString(koKey, out _ko);
		}
		/// <summary>
		/// Deregisters the item, fetches its dictionary and reloads every field through
		/// LoadFromDict. If the fetched dict is null, LoadFromDict falls back to LoadFromSavedData.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.DeregisterItem(this.SchemaName(), _key);
			GDEDataManager.Get(_key, out var dict);
			LoadFromDict(_key, dict);
		}
	}
}
