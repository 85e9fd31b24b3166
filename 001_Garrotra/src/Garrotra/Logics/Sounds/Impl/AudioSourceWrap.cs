/*
 * Wraps one AudioSource with a Play, Stoping, Stop state so a pool can tell when it is free. Play
 * starts the source and, for non-looping clips, a DOTween timer of clip.length. FadeOut and that
 * timer both end in Stop, which kills any pending timer, clears the clip, returns to Stop and
 * raises OnFinished.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Garrotra.Logics.Sounds.Impl
{
    public class AudioSourceWrap
    {
        public event Action<AudioSourceWrap> OnFinished;

        public AudioClip clip
		{
			get
			{
                return _audioSource.clip;
			}
			set
			{
                _audioSource.clip = value;
			}
		}
        public float volume
        {
            get
            {
                return _audioSource.volume;
            }
            set
            {
                _audioSource.volume = value;
            }
        }
        public bool loop
        {
            get
            {
                return _audioSource.loop;
            }
            set
            {
                _audioSource.loop = value;
            }
        }
        /// <summary>
        /// The volume asked for at play time, which turning sound back on restores.
        /// </summary>
        public float playVolume { get; set; }
        /// <summary>
        /// Starts at Stop, the only state in which Play is accepted.
        /// </summary>
        public PlayState playState { get; private set; } = PlayState.Stop;

        AudioSource _audioSource;
        Tween _waitCompleteDelayedCall = null;

        public enum PlayState
        {
            Play,
            Stoping,
            Stop,
        }

        /// <summary>
        /// playOnAwake is turned off so the source only sounds when Play is called.
        /// </summary>
        public AudioSourceWrap(AudioSource audioSource)
        {
            _audioSource = audioSource;
            _audioSource.playOnAwake = false;
        }

        public void Play()
        {
            if(playState != PlayState.Stop)
			{
                Debug.LogError($"This is in use. playState = {playState}, clip ={clip.name}");
                return;
			}
            playState = PlayState.Play;
            _audioSource.Play();
            if (!loop)
            {
                //ループじゃないならclip.lengthを待って終了
                _waitCompleteDelayedCall = DOVirtual.DelayedCall(clip.length, () =>
                  {
                      // Cleared before Stop so Stop does not kill the tween that is calling it.
                      _waitCompleteDelayedCall = null;
                      Stop();

                  });
            }


        }

        /// <summary>
        /// Tweens the source volume only; playState is not changed.
        /// </summary>
        public void FadeIn(float volume, float duration = 0.5f)
        {
            _audioSource.DOFade(volume, duration);
        }
        public void FadeOut(float duration = 0.5f, float delay = 0)
        {
            if (playState != PlayState.Play) { return; }
            
            // A second FadeOut while fading is ignored by the guard above, since the state is no
            // longer Play.
            playState = PlayState.Stoping;

            // The clip-end timer is killed so it cannot stop the sound before the fade finishes.
            if (_waitCompleteDelayedCall != null)
            {
                _waitCompleteDelayedCall.Kill();
                _waitCompleteDelayedCall = null;
            }
                            
            _audioSource.DOFade(0, duration).SetDelay(delay).OnComplete(() => {
                Stop();
            });

        }
        public void Stop()
        {
            // Returning early here keeps OnFinished from being raised twice, for example by a fade
            // completing after a direct Stop.
            if(playState == PlayState.Stop) { return; }
            if (_waitCompleteDelayedCall != null)
            {
                _waitCompleteDelayedCall.Kill();
                _waitCompleteDelayedCall = null;
            }
                
            _audioSource.Stop();
            _audioSource.clip = null;
            playState = PlayState.Stop;

            OnFinished(this);
        }
    }
}
