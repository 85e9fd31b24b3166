/*
 * Drives the 2F ladder top. On start, it reads the Key_Unlock flag of the two ladder door screens
 * to pick a visual state. The open button sets the door's flag, plays a sound and shows state 2.
 * The down button fades out and moves to screen 10333.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {

    public class UI2FLadderTopScreen : UIScreen {
        [SerializeField] private Button _openButton;
        [SerializeField] private Button _downButton;
        protected override void OnStart() {
            var ladderDoorScreen = new GameDataEditor.GDEScreenData(UILadderDoorScreen.ScreenId.ToString());
            var ladderDoorUpScreen = new GameDataEditor.GDEScreenData(UILadderDoorUpScreen.ScreenId.ToString());

            // The door screen is checked first, so state 3 wins when both flags are set. If
            // neither is set, no state request is made. After OnOpenButton has set the flag, the
            // next OnStart gives state 3.
            if (ladderDoorScreen.HasFlag("Key_Unlock")){
                this.StateChangeRequest(3, true);
            } else if (ladderDoorUpScreen.HasFlag("Key_Unlock")) {
                this.StateChangeRequest(1, true);
            }

            _downButton.onClick.AddListener(OnDownButton);
            _openButton.onClick.AddListener(OnOpenButton);
        }

        private void ResetCallback() {
            _downButton.onClick.RemoveListener(OnDownButton);
            _openButton.onClick.RemoveListener(OnOpenButton);
        }

        private void OnDownButton() {
            StartCoroutine(DownProcess(10333));
        }

        private IEnumerator DownProcess(int nextScreen) {

            // Both listeners are removed for the transition and not re-added, because this screen
            // closes at the end.
            this.ResetCallback();
            // The arrows are hidden while the fade covers the move and shown again only after the
            // fade closes.
            UIScreenManager.I.UIArrowManager.SetActive(false);

            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5, InsertType.Default);
            fade.SetDuration(0.4f, 0.4f);
            yield return fade.WaitOpened();

            // The screen is changed while the fade cover is fully open.
            ForceMoveScreen(nextScreen);
            Close();
            yield return WaitFinalized();

            fade.Close();
            UIScreenManager.I.UIArrowManager.SetActive(true);
        }

        private void ForceMoveScreen(int nextScreen) {
            // The stack is cleared first, so the change starts from an empty screen-id stack.
            UIScreenManager.I.ClearScreenIdStack();
            UIScreenManager.I.ChangeScreen(nextScreen);
        }

        private void OnOpenButton() {
            var screen = new GameDataEditor.GDEScreenData(UILadderDoorScreen.ScreenId.ToString());
            screen.SetFlag("Key_Unlock");

            SingletonMonoBehaviour<SoundManager>.I.Se.Play("audiostock_79104_test", 0.4f);

            this.StateChangeRequest(2, true);
        }
    }
}
