/*
 * Sets up the ladder door, whose start state comes from two places. Its own Key_Unlock flag gives
 * state 3. Failing that, the Key_Unlock flag stored in UILadderDoorUpScreen's screen data gives
 * state 1.
 */
using GameDataEditor;
using Main;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UILadderDoorScreen : UIScreen
    {
        public const int ScreenId = 10334;

        public const string Key_Unlock = "Key_Unlock";

        [SerializeField]
        private Button _openButton;

        protected override void OnStart()
        {
            var screenData = new GameDataEditor.GDEScreenData(UILadderDoorUpScreen.ScreenId.ToString());

            // The own flag wins, so with both set the screen shows state 3; with neither set, no
            // state is requested.
            if (Data.HasFlag(Key_Unlock))
            {
                StateChangeRequest(3);
            }
            else if (screenData.HasFlag(UILadderDoorUpScreen.Key_Unlock))
                StateChangeRequest(1);

            _openButton.onClick.AddListener(OnOpenButton);

        }
        /// <summary>
        /// Saves Key_Unlock in this screen's data; UILadderTopScreen reads it to decide whether to
        /// move the player through automatically.
        /// </summary>
        void OnOpenButton()
        {
            Data.SetFlag(Key_Unlock);
            SoundManager.I.Se.Play("audiostock_79104_test");
            StateChangeRequest(2);
        }

    }
}
