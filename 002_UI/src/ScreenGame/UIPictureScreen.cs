/*
 * Shows state 1 when entered from UIPicturePanelUpScreen or while the static OpenRequest flag is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIPictureScreen : UIScreen
    {
        public const int ScreenId = 10430;

        public override void Enter(UIScreen prevScreen)
        {
            base.Enter(prevScreen);
            if (OpenRequest)
            {
                OpenRequest = false;
                StateChangeRequest(1);
                return;
            }

            if (prevScreen != null && prevScreen.Data.Id == UIPicturePanelUpScreen.ScreenId)
            {
                StateChangeRequest(1);
            }
        }

        /// <summary>
        /// Set by UIPictureUpScreen before switching here. Enter clears it on first use, so it
        /// affects one entry only.
        /// </summary>
        public static bool OpenRequest;

    }
}
