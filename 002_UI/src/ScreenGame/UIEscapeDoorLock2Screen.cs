/*
 * The second door lock, usable only once lock 1 on screen 10212 is solved. Only then does it enter
 * state 1 and attach the unlock handler; otherwise it shows state 0. Unlocking sets Key_Unlock
 * and, with the arrows hidden, fades in each image in turn. It then shows the back button, which
 * sets UIEscapeDoorUpScreen.OpenRequest and moves to that screen.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {
    public class UIEscapeDoorLock2Screen : UIScreen {

        public const string Key_Unlock = "Key_Unlock";
        public const int ScreenId = 10211;

        /// <summary>
        /// Each image takes _fadeDuration and is followed by _animInterval; with the defaults and
        /// three images, the reveal takes 3 × (0.18 + 0.5) = 2.04 s.
        /// </summary>
        [SerializeField] private float _fadeDuration = 0.18f;
        [SerializeField] private float _animInterval = 0.5f;
        [SerializeField] private Button _unlockButton;
        [SerializeField] private Image[] _unlockAnimImages;
        [SerializeField] private Button _backButton;

        private Coroutine _unlockProcess;

        protected override void OnStart() {
            foreach (var it in _unlockAnimImages) {
                it.gameObject.SetActive(false);
            }
            var screen10212 = new GDEScreenData(UIEscapeDoorLock1Screen.ScreenId.ToString());
            if(screen10212.HasFlag(UIEscapeDoorLock1Screen.Key_Unlock)) {
                StateChangeRequest(1, true);
                // The listener is attached only here, so before lock 1 is solved the unlock button
                // does nothing.
                _unlockButton.onClick.AddListener(OnUnlockButton);
            }
            else {
                StateChangeRequest(0, true);
            }
            // The back button starts hidden even when the flag is already set; it appears only
            // after the reveal plays.
            _backButton.gameObject.SetActive(false);
            _backButton.onClick.AddListener(OnBackButton);
        }

        private void OnUnlockButton() {
            // _unlockProcess is never cleared, so the reveal runs at most once per screen
            // instance.
            if (null != _unlockProcess) {
                return;
            }
            _unlockProcess = StartCoroutine(UnlockProcess());
        }

        private IEnumerator UnlockProcess() {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("drop", 0.4f);
            Data.SetFlag(Key_Unlock);
            SingletonMonoBehaviour<UIScreenManager>.I.UIArrowManager.SetActive(false);
            foreach (var it in _unlockAnimImages) {
                it.gameObject.SetActive(false);
            }
            foreach (var it in _unlockAnimImages) {
                it.gameObject.SetActive(true);
                yield return it.DOFade(1f, _fadeDuration).From(0f).WaitForCompletion();
                yield return new WaitForSeconds(_animInterval);
            }
            _backButton.gameObject.SetActive(true);
            SingletonMonoBehaviour<UIScreenManager>.I.UIArrowManager.SetActive(true);
        }
        private void OnBackButton() {
            if (Data.HasFlag(Key_Unlock)) {
                // This is a static request read by UIEscapeDoorUpScreen.Enter, which clears it. It
                // is set before the change so it is already in place when that screen is entered.
                UIEscapeDoorUpScreen.OpenRequest = true;
                SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
                SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(UIEscapeDoorUpScreen.ScreenId);
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("179298__jamesrodavidson__door3", 0.4f);
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("door_tyotto2", 0.4f);
            }
        }
    }
}
