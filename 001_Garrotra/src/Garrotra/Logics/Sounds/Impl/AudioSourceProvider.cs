/*
 * Pools AudioSource wrappers on this GameObject: Get reuses an idle wrapper or adds a new
 * AudioSource component, and a wrapper that raises OnFinished moves back from the in-use set to
 * the idle set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Garrotra.Logics.Sounds.Impl
{
    public class AudioSourceProvider:MonoBehaviour
    {
        public AudioSourceWrap Get()
        {
            AudioSourceWrap instance = null;
            if (_notInUseSources.Count > 0)
            {
                instance = _notInUseSources.First();
                _notInUseSources.Remove(instance);
            }
            else
            {
                instance = new AudioSourceWrap(gameObject.AddComponent<AudioSource>());
                // Subscribed only here, at creation, so reuse never adds a second handler.
                instance.OnFinished += Return;
            }
            _inUseSources.Add(instance);
            return instance;
        }

        void Return(AudioSourceWrap source)
        {
            _inUseSources.Remove(source);
            _notInUseSources.Add(source);
        }

        /// <summary>
        /// The live in-use set itself, not a copy.
        /// </summary>
        public IReadOnlyCollection<AudioSourceWrap> GetActives()
        {
            return _inUseSources;
        }

        HashSet<AudioSourceWrap> _inUseSources = new HashSet<AudioSourceWrap>();
        HashSet<AudioSourceWrap> _notInUseSources = new HashSet<AudioSourceWrap>();
    }
}
