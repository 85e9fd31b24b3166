/*
 * A fuse box with a lock. With key 10301 equipped, the unlock button consumes the key, closes the
 * item list and sets Unlock. After that, either button opens the panel (state 3); before it, they
 * play a rattle (state 2). If LeverDown is set on screen 10420's data, state 5 is chosen at awake.
 */
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {
    public class UIHuseBoxScreen : UIScreen {
        [SerializeField]
        private Button _unlockButton;
        [SerializeField]
        private Button _openButton;
        private GDEScreenData _screen;
        public const int ScreenId = 10420;
        public const int UnlockKeyItemId = 10301;
        public const string Key_LeverDown = "LeverDown";
        public const string Key_SetHuse = "SetHuse";
        public const string Key_Unlock = "Unlock";

        protected override void OnAwake() {
            base.OnAwake();
            // LeverDown is read from a fresh GDEScreenData for 10420, while Unlock is read and
            // written through Data.
            _screen = new GDEScreenData(ScreenId.ToString());
            if (_screen.HasFlag(Key_LeverDown)) {
                StateChangeRequest(5, false);
            }
            _unlockButton.onClick.AddListener(OnUnlockButton);
            _openButton.onClick.AddListener(OnOpenButton);
        }

        private void OnUnlockButton() {
            // The equipped key is checked before the flag, so the press that uses the key only
            // unlocks; opening takes another press.
            if (UnlockKeyItemId == MainController.EquipItemId) {
                var keyItem = new GDEItemData(UnlockKeyItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, keyItem);
                GlobalEvent.Invoke(MainEvent.GlobalCloseItemList);
                Data.SetFlag(Key_Unlock);
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu", 0.4f);
            }
            else if (Data.HasFlag(Key_Unlock)) {
                OpenPanel();
            }
            else {
                Shake();
            }
        }

        private void OnOpenButton() {
            if (Data.HasFlag(Key_Unlock)) {
                OpenPanel();
            }
            else {
                Shake();
            }
        }

        private void Shake() {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("husebox_tyotto", 0.4f);
            StateChangeRequest(2, true);
        }

        private void OpenPanel() {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("husebox_open", 0.4f);
            StateChangeRequest(3, false);
        }
    }
}
