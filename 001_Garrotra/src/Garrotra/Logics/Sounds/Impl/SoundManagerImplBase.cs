using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Garrotra.Logics.Sounds.Impl
{
    /// <summary>
    /// Shared clip cache, asset path lookup and the Enable toggle for the BGM and SE managers.
    /// </summary>
    public abstract class SoundManagerImplBase
    {

        protected AudioSourceProvider AudioSourceProvider { get; private set; }
        
        /// <summary>
        /// Keyed by Resources path, not by sound key, so two keys mapped to one asset share a
        /// single entry.
        /// </summary>
        protected Dictionary<string, AudioClip> _cache = new Dictionary<string, AudioClip>();

        bool _enable;

        public bool Enable
        {
            get => _enable;
            // Sets every active source back to the volume asked for at play time, or to 0.
            set
            {
                _enable = value;
                foreach (var source in this.AudioSourceProvider.GetActives())
                {
                    source.volume = _enable ? source.playVolume : 0;
                }
            }
        }


        protected void Initialize(AudioSourceProvider audioSourceProvider)
        {
            this.AudioSourceProvider = audioSourceProvider;
        }

        protected abstract string ConvertAssetPath(string key);

        /// <summary>
        /// Loads asynchronously once per path. The null placeholder marks a load in progress, so a
        /// second call returns at once even before the clip is ready.
        /// </summary>
        public IEnumerator Cache(string key)
        {
            string assetPath = ConvertAssetPath(key);
            if (_cache.ContainsKey(assetPath))
            {
                yield break;
            }
            _cache[assetPath] = null;
            ResourceRequest request = Resources.LoadAsync<AudioClip>(assetPath);
            yield return request;

            _cache[assetPath] = (AudioClip)request.asset;
        }

        protected AudioClip GetAudioClip(string key)
        {
            AudioClip ret = null;

            string assetPath = ConvertAssetPath(key);

            // A synchronous load happens on a cache miss, and while Cache is still loading the
            // path (its null placeholder). A failed load is stored as null and is tried again.
            if (!_cache.TryGetValue(assetPath, out ret) || ret == null)
            {
                ret = _cache[assetPath] = Resources.Load<AudioClip>(assetPath);
            }

            return ret;
        }

        
        /// <summary>
        /// Fades out every currently active source in this manager.
        /// </summary>
        public void Stop(float duration = 0.5f, float delay = 0)
        {
            foreach (var source in this.AudioSourceProvider.GetActives())
            {
                source.FadeOut(duration, delay);
            }

        }
    }
}
