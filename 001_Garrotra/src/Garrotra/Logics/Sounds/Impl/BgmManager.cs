/*
 * Plays looping background music through the base class clip cache, with clips resolved under
 * Sounds/Bgm from settings entries.
 */
using Garrotra.Logics.Sounds.Settings;
using UnityEngine;

namespace Garrotra.Logics.Sounds.Impl
{
    public class BgmManager:SoundManagerImplBase
    {
        BgmSettings _settings;
        public void Initialize(BgmSettings settings, AudioSourceProvider audioSourceProvider)
        {
            Initialize(audioSourceProvider);
            _settings = settings;
            _settings.Initialize();
        }
        
        protected override string ConvertAssetPath(string key)
        {
            // A key with no settings entry is used as the asset name, so key title gives
            // Sounds/Bgm/title.
            var p = _settings.Find(key);
            var assetName = p == null ? key : p.AssetName;
            return "Sounds/Bgm/" + assetName;
        }

        public void Play(string key, float volume = 0.7f)
        {
            if (string.IsNullOrEmpty(key)) { return; }
            var clip = GetAudioClip(key);
            if(clip == null) { 
                Debug.LogWarning("Not Found Audio. key="+key);
                return;
            }
            PlayImpl(clip, volume);
        }

        void PlayImpl(AudioClip clip, float volume)
        {
            var audioSource = AudioSourceProvider.Get();
            audioSource.loop = true;
            audioSource.clip = clip;
            // Starting at volume 0 lets FadeIn raise it to the requested level over the default
            // 0.5 seconds; when Enable is off the source stays silent until the Enable setter
            // restores playVolume.
            audioSource.volume = 0;
            audioSource.playVolume = volume;
            audioSource.Play();
            if (Enable)
            {
                audioSource.FadeIn(volume);
            }
        }
    }
}
