/*
 * Background music settings asset: an inspector list of key to asset name pairs, indexed by key
 * for lookup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Garrotra.Logics.Sounds.Settings
{
    [CreateAssetMenu]
    public class BgmSettings:ScriptableObject
    {
        [SerializeField] List<BgmSettingParam> _list;
        Dictionary<string, BgmSettingParam> _index;

        /// <summary>
        /// Must run before Find; a repeated key keeps the last entry in the list.
        /// </summary>
        public void Initialize()
        {
            _index = new Dictionary<string, BgmSettingParam>(_list.Count);
            foreach (var p in _list)
            {
                _index[p.Key] = p;
            }
        }

        public BgmSettingParam Find(string key)
        {
            // Null when the key is absent.
            BgmSettingParam ret = null;
            _index.TryGetValue(key, out ret);
            return ret;
        }
    }

    [System.Serializable]
    public class BgmSettingParam
    {
        public string Key;
        public string AssetName;
    }
}
