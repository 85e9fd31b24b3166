/*
 * On click, plays _seAssetName and then each name in _seAssetNames, then sends the receiver a
 * ParamScreenStateId whose state is the inspector-set arg.
 */
using ScreenGame;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    public class UIScreenStateChangeTrigger : UIButtonIntTrigger
    {
        [SerializeField]
        private string _seAssetName;
        [SerializeField]
        private string[] _seAssetNames;

        protected override void Trigger()
        {
            SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Se.Play(_seAssetName);

            foreach (var seAssetName in _seAssetNames)
            {
                SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Se.Play(seAssetName);
            }

            var param = new ParamScreenStateId();
            param.ScreenStateId = arg;

            Receiver.Trigger(param);
        }
    }
}
