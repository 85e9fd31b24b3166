/*
 * Runs the close-up where the button's effect depends on the equipped item. With the stringed
 * scope equipped, a coroutine cuts the string. It removes both button listeners, turns cinema mode
 * on and fades each image in turn. It then swaps the stringed scope for the string and restores
 * state 0, cinema mode and the listeners. With any other item, the button plays a sound, shows a
 * notification and requests state 2. The memo button consumes an equipped memo and stores
 * Key_SetMemo in this screen's data.
 */
using GameDataEditor;
using DG.Tweening;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using System.Collections;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIKnifeScreen : UIScreen
    {
        [SerializeField]
        private Button _scopeStringCutButton;
        [SerializeField]
        private Image[] _animImages;
        [SerializeField]
        private float _fadeDuration;
        [SerializeField]
        private float _fadeInterval;

        [SerializeField]
        private Button _setMemoButton;

        public const string Key_SetMemo = "Key_SetMemo";

        public const int MemoItemId = 12802;
        public const int ScopeWithStringItemId = 10601;
        public const int ScopeWithoutStringItemId = 10602;
        public const int ScopeStringItemId = 11301;

        /// <summary>
        /// Set when the cut coroutine starts and not cleared afterwards, so the cut can start only
        /// once per screen instance.
        /// </summary>
        private Coroutine _scopeStringCutProcess;

        protected override void OnStart()
        {
            SetupCallback();

        }

        private void SetupCallback()
        {
            _scopeStringCutButton.onClick.AddListener(OnScopeStringCutButton);
            _setMemoButton.onClick.AddListener(OnSetMemoButton);
        }
        /// <summary>
        /// Removes exactly the listeners SetupCallback adds. The cut calls it first so taps during
        /// the animation do nothing, then re-adds them at its end, keeping one listener per button.
        /// </summary>
        private void ResetCallback()
        {
            _scopeStringCutButton.onClick.RemoveListener(OnScopeStringCutButton);
            _setMemoButton.onClick.RemoveListener(OnSetMemoButton);
        }

        private void OnScopeStringCutButton()
        {
            if (MainController.EquipItemId == ScopeWithStringItemId)
            {
                if (_scopeStringCutProcess == null)
                {
                    _scopeStringCutProcess = StartCoroutine(ScopeStringCutProcess());
                }

            }
            else
            {
                SoundManager.I.Se.Play("kugi_nuku");
                UIScreenManager.I.ShowNotification(TextStringHelper.Get("text2"));
                StateChangeRequest(2);
            }

        }
        private IEnumerator ScopeStringCutProcess()
        {
            ResetCallback();

            MainEvent.GlobalCinemaModeOn.Invoke();

            // All images start hidden so each appears only when its turn in the loop below comes.
            foreach (var image in _animImages)
            {
                image.gameObject.SetActive(false);
            }

            StateChangeRequest(1);
            yield return new WaitForSeconds(1.0f);

            // Counts images so the first two get their own sound effects; any later images fade in
            // silently.
            int index = 0;

            foreach (var image in _animImages)
            {
                if(index==0) SoundManager.I.Se.Play("mori");
                if(index==1) SoundManager.I.Se.Play("cutting-through-rope2");

                image.gameObject.SetActive(true);
                // From(0, true) sets alpha to 0 at once, then tweens to 1. With three images,
                // _fadeDuration 0.5 and _fadeInterval 0.2, the loop takes 3 × 0.7 = 2.1 s after
                // the 1 s wait above.
                yield return image.DOFade(1.0f, _fadeDuration).From(0.0f, true).WaitForCompletion();
                yield return new WaitForSeconds(_fadeInterval);
                ++index;
            }

            //演出中にScreen変更すると挙動おかしくなる
            yield return new WaitForSeconds(1.0f);

            var stringScopeData = new GameDataEditor.GDEItemData(ScopeStringItemId.ToString());

            MainEvent.GlobalPickupItem.Invoke(stringScopeData);
            var scopeWithStringData = new GameDataEditor.GDEItemData(ScopeWithStringItemId.ToString());

            MainEvent.GlobalConsumeItem.Invoke(scopeWithStringData);

            // The stringless scope is added, without the usual pickup feedback, only while that
            // box screen's Unlock flag is unset.
            if (!App.DataHelper.HasScreenFlag(UIBoxKeyScreen.BackScreenId, "Unlock"))
            {
                var scopeWithoutStringData = new GameDataEditor.GDEItemData(ScopeWithoutStringItemId.ToString());
                MainEvent.GlobalSilentPickupItem.Invoke(scopeWithoutStringData);
            }

            StateChangeRequest(0, true);

            MainEvent.GlobalCinemaModeOff.Invoke();

            SetupCallback();
        }

        private void OnSetMemoButton()
        {
            SoundManager.I.Se.Play("paper_flip");
            // The paper sound plays in both branches; only an equipped memo is consumed and moves
            // the screen to state 31.
            if (MainController.EquipItemId == MemoItemId)
            {
                var itemData = new GameDataEditor.GDEItemData(MemoItemId.ToString());

                MainEvent.GlobalConsumeItem.Invoke(itemData);

                Data.SetFlag(Key_SetMemo);

                StateChangeRequest(31, true);
                InitializeOperation();

            }
            else
            {
                StateChangeRequest(0, true);
            }

        }

    }
}
