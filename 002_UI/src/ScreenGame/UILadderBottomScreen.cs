/*
 * Climbs the ladder to screen 10333 with a ladder sound. The listener is added on each open and
 * removed on the first tap, so repeated taps during the change do nothing.
 */
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UILadderBottomScreen : UIScreenHandleTransition
    {
        [SerializeField]
        private Button _moveUpButton;

        protected override void OnOpened()
        {
            _moveUpButton.onClick.AddListener(OnMoveUpButton);
        }

        private void OnMoveUpButton()
        {
            _moveUpButton.onClick.RemoveListener(OnMoveUpButton);
            UIScreenManager.I.ChangeScreen(10333,true);

            SoundManager.I.Se.Play("ladder");
        }
    }
}
