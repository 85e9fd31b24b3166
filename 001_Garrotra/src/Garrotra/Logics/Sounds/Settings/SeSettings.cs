/*
 * Sound effect settings asset mapping keys to asset names, with a dictionary built from the
 * inspector list for Find.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Garrotra.Logics.Sounds.Settings
{
    [CreateAssetMenu]
    public class SeSettings : ScriptableObject
    {
        [SerializeField] List<SeSettingParam> _list;
        Dictionary<string, SeSettingParam> _index;

        public void Initialize()
        {
            // Rebuilt on each call; when keys repeat, the later entry overwrites the earlier.
            _index = new Dictionary<string, SeSettingParam>(_list.Count);
            foreach (var p in _list)
            {
                _index[p.Key] = p;
            }
        }

        public SeSettingParam Find(string key)
        {
            // Stays null for unknown keys.
            SeSettingParam ret = null;
            _index.TryGetValue(key, out ret);
            return ret;
        }
    }

    [System.Serializable]
    public class SeSettingParam
    {
        public string Key;
        public string AssetName;
    }
}
