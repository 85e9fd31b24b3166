/*
 * Sets the power panel's look from flags that UIPowerPanelUpScreen writes under screen id 10230.
 * Key_Unloc gives state 2, otherwise Key_SetTotte gives state 1, otherwise state 0. Only state 2
 * wires the cover buttons and a row of toggle switches. The pressed switch indexes are saved as an
 * int array in this screen's data and restored on start.
 */
using GameDataEditor;
using Main;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIPowerPanelScreen : UIScreen
    {
        public const string Key_PressSwitchIndexs = "Key_PressSwitchIndexs";
        public const int ItemTotteId = 11101;
        public const string Key_SetTotte = "Key_SetTotte";
        public const string Key_Unloc = "Key_Unloc";
        public const int PowerPanelScreenId = 10230;
        [SerializeField]
        private Button _panelOpenButton;
        [SerializeField]
        private Button _panelCloseButton;

        [SerializeField]
        private GameObject _panelOpen;

        [SerializeField]
        private ImageButton[] _switchButtons;

        protected override void OnStart()
        {
            if (Data.HasFlag(Key_Unloc))
            {
                StateChangeRequest(2, false);
                SetupState2();
                return;
            }
            else if (Data.HasFlag(Key_SetTotte))
            {
                StateChangeRequest(1, false);
                return;
            }
            StateChangeRequest(0, false);
            return;
        }
        private void OnPanelOpenButton()
        {
            SoundManager.I.Se.Play("light_box_open1");
            _panelOpen.gameObject.SetActive(true);
        }
        private void OnPanelCloseButton()
        {
            SoundManager.I.Se.Play("light_box_open");
            _panelOpen.gameObject.SetActive(false);
        }
        void SetupState2()
        {
            // The cover starts closed on every start; its open state is not saved.
            _panelOpen.SetActive(false);
            _panelOpenButton.onClick.AddListener(OnPanelOpenButton);
            _panelCloseButton.onClick.AddListener(OnPanelCloseButton);

            //switchのセットアップ
            var pressSwitchIndexs = Data.GetIntArrayAttributeValue(Key_PressSwitchIndexs);

            for (int switchId = 0; switchId < _switchButtons.Length; ++switchId)
            {
                // Copied each iteration so each lambda keeps its own index. Capturing switchId
                // directly would make every button call OnSwitchButton(_switchButtons.Length)
                // after the loop ends.
                var index = switchId;
                var button = _switchButtons[index];
                // A switch shows pressed when its index is in the saved array; for example, saved
                // {0, 2} lights switches 0 and 2.
                button.SetActiveImage(pressSwitchIndexs.Contains(index));
                button.OnClick += () => OnSwitchButton(index);
            }
        }

        void OnSwitchButton(int switchId)
        {


            SoundManager.I.Se.Play("item_select151");


            ImageButton button = _switchButtons[switchId];

            // Toggles from the current image state and mirrors the change in the saved array.
            // Tapping an unlit switch 3 lights it and adds 3; tapping it again unlights it and
            // removes 3.
            var isActive = !button.GetImageActive();
            button.SetActiveImage(isActive);

            if (isActive)
            {
                Data.AddIntArrayAttribute(Key_PressSwitchIndexs, switchId);
            }
            else
            {
                Data.RemoveIntArrayAttribute(Key_PressSwitchIndexs, switchId);
            }

        }

    }

}
