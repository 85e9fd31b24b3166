/*
 * Plays the configured sound effect whenever this component becomes enabled.
 */
using UnityEngine;

namespace Garrotra.Logics.Sounds
{
    public class PlaySeOnEnable : PlaySeBase
    {
        void OnEnable()
        {
            Play();
        }
    }
}
