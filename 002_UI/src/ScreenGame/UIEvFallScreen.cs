/*
 * Triggers game over from a fall screen. It stores the configured previous screen id as the user's
 * last screen and saves, turns off later last-screen saving, and shows a notification. It then
 * opens the game-over container with that id. Because IsExecute is static, it blocks repeat
 * presses from any instance until the container finalizes.
 */
using App;
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI;
using UI.GameOver;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {
    public class UIEvFallScreen : UIScreen {
        [SerializeField] private int _oneBeforeScreenId;
        [SerializeField] private Button _gameOverButton;

        public static bool IsExecute;

        protected override void OnStart() {
            _gameOverButton.onClick.AddListener(OnGameOverButton);
        }

        private void OnGameOverButton() {
            if (IsExecute) {
                return;
            }
            IsExecute = true;
            // The id is written and saved before EnableSaveLastScreenId is turned off.
            DataHelper.GetUser().LastScreenId = _oneBeforeScreenId;
            GDEDataManager.Save();
            SingletonMonoBehaviour<UIScreenManager>.I.EnableSaveLastScreenId = false;
            SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(TextStringHelper.Get("text12"));
            var container = SingletonMonoBehaviour<UIContainerManager>.I
                .Create<UIGameOverContainer>(PathMap.Resource_UIGameOverContainer, UIDepth.Popup5);
            container.OneBeforeScreenId = _oneBeforeScreenId;
            container.OnFinalizeEvent += () => {
                IsExecute = false;
            };
        }
    }
}
