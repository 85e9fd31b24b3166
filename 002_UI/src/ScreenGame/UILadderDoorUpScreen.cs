/*
 * Runs a two-step latch. First, an equipped driver (item 11801) starts a coroutine that saves
 * Key_RemoveScrew, consumes the driver and closes the item list. It then spins and fades the screw
 * before state 1. Second, the unlock button, allowed only once the screw is out, saves Key_Unlock,
 * rotates the clasp and ends in state 2. OnStart restores the furthest saved step, and
 * UILadderDoorScreen reads this screen's Key_Unlock.
 */
using GameDataEditor;
using DG.Tweening;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UILadderDoorUpScreen : UIScreen
    {
        public const int ScreenId = 10335;

        public const string Key_RemoveScrew = "Key_RemoveScrew";
        public const string Key_Unlock = "Key_Unlock";
        public const int NeedDriverItemId = 11801;

        [SerializeField]
        private Button _screwButton;
        [SerializeField]
        private Button _unlockButton;

        [SerializeField]
        private Image _screw;
        [SerializeField]
        private Image _clasp;

        /// <summary>
        /// Non-null while the screw animation runs, so a second tap returns early instead of
        /// consuming another driver; the coroutine clears it at the end.
        /// </summary>
        Coroutine _LoosenScrewProcess;

        protected override void OnStart()
        {
            _screwButton.onClick.AddListener(OnScrewButton);
            _unlockButton.onClick.AddListener(OnUnlockButton);

            if (Data.HasFlag(Key_Unlock))
            {
                StateChangeRequest(2);
            }
            else if (Data.HasFlag(Key_RemoveScrew))
            {
                StateChangeRequest(1);
            }
        }

        void OnScrewButton()
        {
            if (_LoosenScrewProcess != null) return;

            if (MainController.EquipItemId == NeedDriverItemId)
            {
                _LoosenScrewProcess = StartCoroutine(LoosenScrewProcess());
            }
        }

        IEnumerator LoosenScrewProcess()
        {
            // The flag is saved before the animation, so the removal is recorded even if the
            // animation does not finish.
            Data.SetFlag(Key_RemoveScrew);

            MainEvent.GlobalConsumeItem.Invoke(new GameDataEditor.GDEItemData(NeedDriverItemId.ToString()));
            MainEvent.GlobalCloseItemList.Invoke();

            SoundManager.I.Se.Play("351407__newagesoup__hinge-squeaka");

            // Relative spin of one full turn on z over 1 s, then a 0.5 s fade to invisible.
            yield return _screw.rectTransform.DOLocalRotate(new Vector3(0, 0, 360), 1.0f, RotateMode.FastBeyond360).SetRelative(true).SetLoops(1).WaitForCompletion();
            yield return _screw.DOFade(0.0f, 0.5f).WaitForCompletion();

            StateChangeRequest(1);

            _LoosenScrewProcess = null;
        }

        private void OnUnlockButton()
        {
            // UnlockProcess sets Key_Unlock on its first line, so a second tap fails this check
            // without needing a coroutine guard.
            if (Data.HasFlag(Key_RemoveScrew) && !Data.HasFlag(Key_Unlock))
            {
                StartCoroutine(UnlockProcess());
            }
        }


        private IEnumerator UnlockProcess()
        {
            Data.SetFlag(Key_Unlock);
            SoundManager.I.Se.Play("hasigo_key_open");

            // Rotates the clasp to an absolute z angle of -110 over 0.5 s, then pauses 1 s before
            // state 2.
            yield return _clasp.rectTransform.DOLocalRotate(new Vector3(0, 0, -110), 0.5f).WaitForCompletion();

            yield return new WaitForSeconds(1.0f);

            StateChangeRequest(2);
        }

    }
}
