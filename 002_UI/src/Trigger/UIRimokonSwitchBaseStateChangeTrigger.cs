/*
 * On click, checks the switch answer with UIItemDetailRimokon.IsCorrect and _answerSwitchIds.
 * After the chosen branch's delay, it plays that branch's sound and sends its state to the
 * receiver. A correct answer also plays a fixed sound at once and raises the global
 * close-item-list event.
 */
using DG.Tweening;
using Item;
using ScreenGame;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Windows;

namespace Trigger
{
    public class UIRimokonSwitchBaseStateChangeTrigger : UIButtonTrigger
    {
        [SerializeField]
        private int[] _answerSwitchIds;
        
        [SerializeField]
        private int _flagOnState;
        [SerializeField]
        private float _flagOnDelay;
        [SerializeField]
        private string _flagOnSe;
        
        [SerializeField]
        private int _flagOffState;
        [SerializeField]
        private float _flagOffDelay;
        [SerializeField]
        private string _flagOffSe;

        /// <summary>
        /// Holds the pending delayed call. While it is set, further clicks are ignored, and the
        /// callback clears it after sending the state.
        /// </summary>
        private Tween _tween;

        protected override void Trigger()
        {
            if (_tween != null)
            {
                return;
            }
            var param = new ParamScreenStateId();
            var flagDelay = 0f;
            var se = "";
            
            if (UIItemDetailRimokon.IsCorrect(_answerSwitchIds))
            {
                param.ScreenStateId = _flagOnState;
                flagDelay = _flagOnDelay;
                se = _flagOnSe;
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("pi");
                GlobalEvent.Invoke(Main.MainEvent.GlobalCloseItemList);
            }
            else
            {
                param.ScreenStateId = _flagOffState;
                flagDelay = _flagOffDelay;
                se = _flagOffSe;
            }
            // The answer, delay, sound and state are fixed at the moment of the click; the
            // callback only replays them after the wait.
            _tween = DOVirtual.DelayedCall(flagDelay, () =>
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(se);
                Receiver.Trigger(param);
                _tween = null;
            });
        }
    }
}
