/*
 * Owns the BGM and SE managers, which exist from construction but stay unusable until Initialize
 * hands each its settings asset and AudioSourceProvider.
 */
using Garrotra.Logics.Sounds.Impl;
using Garrotra.Logics.Sounds.Settings;
using UnityEngine;



namespace Garrotra.Logics.Sounds
{
    public class SoundManager : SingletonMonoBehaviour<SoundManager>
    {
        /// <summary>
        /// Separate providers keep Stop and Enable on one manager from touching the other's
        /// sources.
        /// </summary>
        [SerializeField] AudioSourceProvider _bgmSourceProvider = default;
        [SerializeField] AudioSourceProvider _seSourceProvider = default;
        [SerializeField] BgmSettings _bgmSettings = default;
        [SerializeField] SeSettings _seSettings = default;

        

        public void Initialize()
        {
            Bgm.Initialize(_bgmSettings, _bgmSourceProvider);
            Se.Initialize(_seSettings, _seSourceProvider);
        }
        
        public BgmManager Bgm { get; private set; } = new BgmManager();
        public SeManager Se { get; private set; } = new SeManager();

    }
}
