/*
 * Plays the inspector-named sound effect after an optional delay, caching the clip first; a Play
 * call is ignored while an earlier one is still delayed or loading.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Garrotra.Logics.Sounds
{
    public class PlaySeBase : MonoBehaviour
    {

        [SerializeField] private string _seName;
        /// <summary>
        /// Seconds to wait before playing; exactly 0 starts at once without a tween.
        /// </summary>
        [SerializeField] private float _delay;
        
        
        Coroutine _playImpl;
        Tween _delayTween;
        
        protected string SeName
        {
            get => _seName;
            set => _seName = value;
        }

        public void Play()
        {
            //再生プロセス中・delay中は何もしない
            if (_playImpl == null && _delayTween == null)
            {
                if (_delay == 0)
                {
                    _playImpl = CoroutineManager.I.StartCoroutine(PlayImpl());
                }
                else
                {
                    _delayTween = DOVirtual.DelayedCall(_delay, () =>
                    {
                        _playImpl = CoroutineManager.I.StartCoroutine(PlayImpl());
                        _delayTween = null;
                    });
                }
                
            }
        }

        IEnumerator PlayImpl()
        {
            // Cache finishes once the clip is loaded, so Play below finds it in the cache instead
            // of loading it synchronously.
            yield return SoundManager.I.Se.Cache(_seName);
            SoundManager.I.Se.Play(_seName);
            // Cleared as soon as Se.Play returns, which is before its own load wait and playback.
            _playImpl = null;
        }

    }
}
