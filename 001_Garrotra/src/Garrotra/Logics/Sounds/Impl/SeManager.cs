/*
 * Plays sound effects: Play resolves the clip from the Sounds/Se folder through the base cache,
 * then a coroutine waits for the clip data to load before taking a pooled source and starting it.
 */
using System.Collections;
using Garrotra.Logics.Sounds.Settings;
using UnityEngine;

namespace Garrotra.Logics.Sounds.Impl
{
    public class SeManager:SoundManagerImplBase
    {
        SeSettings _settings;

        public void Initialize(SeSettings settings, AudioSourceProvider audioSourceProvider)
        {
            Initialize(audioSourceProvider);
            _settings = settings;
            _settings.Initialize();
        }
        
        protected override string ConvertAssetPath(string key)
        {
            var p = _settings.Find(key);
            var assetName = p == null ? key : p.AssetName;
            return "Sounds/Se/" + assetName;
        }
        

        public void Play(string key, float volume = 0.4f, bool loop = false)
        {

            if (string.IsNullOrEmpty(key)) { return; }
            var clip = GetAudioClip(key);
            if (clip == null)
            {
                Debug.LogWarning("Not Found Audio. key=" + key);
                return;
            }
            // The coroutine runs on CoroutineManager.I, since this class is not a MonoBehaviour.
            CoroutineManager.I.StartCoroutine(PlayProcess(clip, volume, loop));
        }

        IEnumerator PlayProcess(AudioClip clip, float volume, bool loop)
        {
            if (clip.loadState == AudioDataLoadState.Loading)
            {
                //Loading終わるまで待つ
                yield return new WaitUntil(() => clip.loadState != AudioDataLoadState.Loading);
            }

            // A failed load is only logged; the steps below still take a source and call Play.
            if (clip.loadState != AudioDataLoadState.Loaded)
            {
                Debug.LogError("[sound] failed load sound. clip="
                + clip.name + ", state=" + clip.loadState);
            }

            yield return null;
            var audioSource = AudioSourceProvider.Get();
            // With loop false the wrapper stops itself after clip.length and returns to the pool;
            // a looping effect runs until Stop.
            audioSource.loop = loop;
            audioSource.clip = clip;
            // When disabled it plays at volume 0 while playVolume keeps the requested level, so
            // turning Enable on mid-play restores it.
            audioSource.volume = Enable ? volume : 0;
            audioSource.playVolume = volume;
            audioSource.Play();

        }

    }
}
