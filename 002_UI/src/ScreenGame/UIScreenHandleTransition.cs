/*
 * Lets a screen keep its open and close transitions only for one specific neighbouring screen.
 * Entering from any other screen or from null turns off the open transition, and leaving to any
 * other screen or to null turns off the close transition. Both target ids are set in the
 * inspector.
 */
using UnityEngine;

namespace ScreenGame
{
    public class UIScreenHandleTransition : UIScreen
    {
        [SerializeField] int _enableEnterPrevScreenId = 0;
        [SerializeField] int _enableExitPrevScreenId = 0;

        public override void Enter(UIScreen prevScreen)
        {
            if (prevScreen == null)
            {
                EnableOpenTransition = false;
            }
            else
            {
                // Only a match against _enableEnterPrevScreenId keeps the transition. This
                // override only ever clears EnableOpenTransition and never sets it back to true.
                if (prevScreen.Data.Id != _enableEnterPrevScreenId)
                {
                    EnableOpenTransition = false;
                }
            }

            base.Enter(prevScreen);
        }

        public override void Exit(UIScreen nextScreen)
        {
            if (nextScreen == null)
            {
                EnableCloseTransition = false;
            }
            else
            {
                // Note that the next screen is compared with the field named
                // _enableExitPrevScreenId.
                if (nextScreen.Data.Id != _enableExitPrevScreenId)
                {
                    EnableCloseTransition = false;
                }
            }

            base.Exit(nextScreen);
        }
    }
}
