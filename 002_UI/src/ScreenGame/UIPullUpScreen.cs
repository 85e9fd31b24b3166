/*
 * Drives a pull-chain puzzle screen. OnStart restores the chain position and screen state from
 * this screen's saved flags, and each bar press toggles the chain through the ChainMoveProcess
 * coroutine. When raising the chain, the coroutine checks the Key_SetChainLock flag of
 * UIElevator1FInsideDuctScreen; if it is set, the box appears and Key_BoxUped locks the screen in
 * state 30 from then on. The state requests used are 0 (up), 1 (rising), 20 (down), 21 (lowering)
 * and 30 (box up).
 */
using GameDataEditor;
using DG.Tweening;
using Main;
using System.Collections;
using Garrotra.Logics.Sounds;
using Garrotra.EasyEvent;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIPullUpScreen : UIScreen
    {
        public const int ScreenId = 20120;

        public const string Key_Entered = nameof(Key_Entered);
        public const string Key_IsDowned = nameof(Key_IsDowned);
        public const string Key_BoxUped = nameof(Key_BoxUped);

        [SerializeField] private Button _barButton;
        [SerializeField] private RectTransform _chain;
        [SerializeField] private GameObject _box;
        [SerializeField] private float _chainUpPosY;
        [SerializeField] private float _chainDownPosY;
        [SerializeField] private float _chainMoveDuration;
        [SerializeField] private Ease _chainMoveEase;

        private Coroutine _chainMoveProcess = null;

        /// <summary>
        /// The chain is snapped to its resting position before any state request, so a revisit
        /// shows it where the last press left it; the box-up state outranks the down state.
        /// </summary>
        protected override void OnStart()
        {
            _barButton.onClick.AddListener(OnBarButton);
            var isDowned = Data.HasFlag(Key_IsDowned);
            var pos = _chain.anchoredPosition;
            pos.y = isDowned ? _chainDownPosY : _chainUpPosY;
            _chain.anchoredPosition = pos;

            if (Data.HasFlag(Key_BoxUped))
            {
                StateChangeRequest(30);
            }
            else if (isDowned)
            {
                StateChangeRequest(20);
            }
            Data.SetFlag(Key_Entered);
        }

        private void OnBarButton()
        {
            // Once the box is up the puzzle is finished and the bar does nothing; a non-null
            // _chainMoveProcess also swallows presses while an animation is running.
            if (Data.HasFlag(Key_BoxUped))
            {
                return;
            }
            if (_chainMoveProcess == null)
            {
                _chainMoveProcess = StartCoroutine(ChainMoveProcess(!Data.HasFlag(Key_IsDowned)));
            }
        }

        /// <summary>
        /// Flags are written right at the start, before any waiting, so leaving mid-animation still
        /// saves the end position that OnStart restores later.
        /// </summary>
        IEnumerator ChainMoveProcess(bool isDown)
        {
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            SoundManager.I.Se.Play("rebar_on_k", 0.4f);
            var isBoxUp = App.DataHelper.HasScreenFlag(UIElevator1FInsideDuctScreen.ScreenId, "Key_SetChainLock");

            if (isDown)
            {
                StateChangeRequest(21);
                Data.SetFlag(Key_IsDowned);
            }
            else
            {
                StateChangeRequest(1);
                Data.RemoveAttribute(Key_IsDowned);
                if(isBoxUp)
                {
                    _box.SetActive(true);
                    Data.SetFlag(Key_BoxUped);
                }
            }

            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(1);

            // These delays count from this point, two seconds into the coroutine. Traced,
            // big_chain2 plays at 0.7, 2.167 and 3.634 seconds, and big_chain at 1 and 3.158
            // seconds.
            DOVirtual.DelayedCall(0.7f, () => { SoundManager.I.Se.Play("big_chain2", 0.4f); });
            DOVirtual.DelayedCall(0.7f + 1.467f, () => { SoundManager.I.Se.Play("big_chain2", 0.4f); });
            DOVirtual.DelayedCall(0.7f + 1.467f * 2, () => { SoundManager.I.Se.Play("big_chain2", 0.4f); });

            DOVirtual.DelayedCall(1, () => { SoundManager.I.Se.Play("big_chain", 0.4f); });
            DOVirtual.DelayedCall(2 + 1.158f, () => { SoundManager.I.Se.Play("big_chain", 0.4f); });

            // Because the tween starts in the same frame, this stop sound lands 0.3 seconds before
            // the chain arrives. It plays in either direction whenever the chain lock flag is set.
            if (isBoxUp)
            {
                DOVirtual.DelayedCall(_chainMoveDuration - 0.3f, () => 
                { 
                    SoundManager.I.Se.Play("ev_stop1", 0.4f);
                });
            }

            var posY = isDown ? _chainDownPosY : _chainUpPosY;
            yield return _chain.DOAnchorPosY(posY, _chainMoveDuration).SetEase(_chainMoveEase).WaitForCompletion();

            yield return new WaitForSeconds(1);

            if (isDown)
            {
                StateChangeRequest(20);
            }
            else if (isBoxUp)
            {
                StateChangeRequest(30);
            }
            else
            {
                StateChangeRequest(0);
            }

            // The extra one-second wait keeps _chainMoveProcess non-null, so bar presses stay
            // ignored briefly after cinema mode ends.
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOff);
            yield return new WaitForSeconds(1);
            _chainMoveProcess = null;
        }
    }
}
