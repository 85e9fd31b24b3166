/*
 * Sets the power panel handle in two steps. With item 11101 equipped, the handle is consumed,
 * Key_SetTotte is saved and state 1 is shown. The unlock button then saves Key_Unloc and slides
 * _rot to the unlock position before state 2. Both flags go to screen 10230's data, not this
 * screen's, so UIPowerPanelScreen chooses its state from them. The back button clears the screen
 * stack and returns to that screen.
 */
using GameDataEditor;
using DG.Tweening;
using Main;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIPowerPanelUpScreen : UIScreen
    {
        [SerializeField]
        private Button _totteSetButton;
        [SerializeField]
        private Button _totteUnlockButton;
        [SerializeField]
        private RectTransform _rot;
        [SerializeField]
        private RectTransform _totteUnlockPosition;
        [SerializeField]
        private Button _backButton;
        /// <summary>
        /// Data of the power panel screen, created in OnStart; every flag read and write in this
        /// class goes through it.
        /// </summary>
        GameDataEditor.GDEScreenData _powerPanel;

        protected override void OnStart()
        {
            _powerPanel = new GameDataEditor.GDEScreenData(UIPowerPanelScreen.PowerPanelScreenId.ToString());


            // Start state follows the saved flags: no handle gives 0, handle set gives 1, unlocked
            // gives 2. Each state wires only the listeners it needs; state 2 keeps just the back
            // button.
            if (_powerPanel.HasFlag(UIPowerPanelScreen.Key_SetTotte))
            {
                if (_powerPanel.HasFlag(UIPowerPanelScreen.Key_Unloc))
                {
                    //回転を戻す状態 State2
                    StateChangeRequest(2, false);
                }
                else
                {
                    //ロックを解除する State1
                    StateChangeRequest(1, false);
                    _totteUnlockButton.onClick.AddListener(OnUnLockButton);
                }

            }
            else
            {
                //TotteをセットしていないState0再生・TotteするUI 
                StateChangeRequest(0, false);
                _totteSetButton.onClick.AddListener(OnTotteSetButton);
                // The unlock listener is added in state 0 too, so the unlock button of state 1
                // works as soon as the handle is set.
                _totteUnlockButton.onClick.AddListener(OnUnLockButton);

            }

            _backButton.onClick.AddListener(OnBackButton);


        }

        private void OnTotteSetButton()
        {
            if (MainController.EquipItemId == UIPowerPanelScreen.ItemTotteId)
            {
                SoundManager.I.Se.Play("key_toru2");

                //Totteアイテム消失
                var itemData = new GameDataEditor.GDEItemData(UIPowerPanelScreen.ItemTotteId.ToString());
                MainEvent.GlobalConsumeItem.Invoke(itemData);

                _powerPanel.SetFlag(UIPowerPanelScreen.Key_SetTotte);
                StateChangeRequest(1, false);
            }
        }

        private void OnUnLockButton()
        {
            _powerPanel.SetFlag(UIPowerPanelScreen.Key_Unloc);

            // Removed at once so extra taps during the 0.5 s slide don't replay the sound or
            // restart the move.
            _totteUnlockButton.onClick.RemoveListener(OnUnLockButton);

            SoundManager.I.Se.Play("94134__bmaczero__squeakyclick2");

            // State 2 is requested only when the 0.5 s tween to _totteUnlockPosition's local
            // position completes.
            _rot.DOLocalMove(_totteUnlockPosition.localPosition, 0.5f).OnComplete(() => StateChangeRequest(2, false));
        }

        private void OnBackButton()
        {

            UIScreenManager.I.ClearScreenIdStack();

            UIScreenManager.I.ChangeScreen(UIPowerPanelScreen.PowerPanelScreenId);
        }


    }
}
