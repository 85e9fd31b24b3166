/*
 * On click, plays the configured sound effects, then asks the receiver to move to the screen id in
 * arg. When _clearScreenIdStack is set, it sends the clear-history parameter instead. At Awake it
 * also asks UIScreenManager to cache-load that screen ahead of time.
 */
using GameDataEditor;
using ScreenGame;
using Garrotra.Logics;
using UI;
using UnityEngine;

namespace Trigger
{
    public class UIChangeScreenTrigger : UIButtonIntTrigger
    {
        [SerializeField]
        private string _seAssetName = "197780__sounduser__footstep-on-stone-3";
        [SerializeField]
        private string[] _seAssetNames;
        [SerializeField]
        private bool _clearScreenIdStack;

        protected override void OnAwake()
        {
            base.OnAwake();
            // The preload request is skipped when the manager singleton is not alive, so Awake
            // does not depend on the manager.
            if (SingletonMonoBehaviour<UIScreenManager>.IsAlive)
            {
                SingletonMonoBehaviour<UIScreenManager>.I.AddCacheLoadRequest(arg);
            }
        }

        protected override void Trigger()
        {
            // An empty _seAssetName turns off only this single sound; the sounds in the array
            // below still play after it.
            if (!string.IsNullOrEmpty(_seAssetName))
            {
                SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Se.Play(_seAssetName);
            }

            foreach (var seAssetName in _seAssetNames)
            {
                SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Se.Play(seAssetName);
            }

            // Both branches carry the same ScreenId and differ only in the parameter type the
            // receiver gets.
            if (_clearScreenIdStack)
            {
                var param = new ParamScreenIdAndClearHistory();
                param.ScreenId = arg;
                Receiver.Trigger(param);
            }
            else
            {
                var param = new ParamScreenId();
                param.ScreenId = arg;
                Receiver.Trigger(param);
            }
        }
    }
}
