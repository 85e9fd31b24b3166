/*
 * Chooses the first-floor elevator door's view state from the previous screen and from whether
 * UIElevatorScreen reports the first floor.
 */
using GameDataEditor;

namespace ScreenGame
{
    public class UIElevator1FDoorScreen : UIScreen
    {
        public const int ScreenId = 10410;

        public const string Key_OpenElevatorBack = "Key_OpenElevatorBack";
        
        public override void Enter(UIScreen prevScreen)
        {
            base.Enter(prevScreen);

            // With no previous screen, only the off-first-floor case changes the state, to 20, and
            // the method returns early.
            if (prevScreen == null)
            {
	            if (!UIElevatorScreen.Is1F())
	            {
		            StateChangeRequest(20, true);
	            }
	            return;
            }
            
            // On the first floor, only arriving from the elevator screen gives state 2; other
            // screens leave the state unchanged.
            if (UIElevatorScreen.Is1F())
            {
	            if (prevScreen.Data.Id == UIElevatorScreen.ScreenId)
	            {
		            StateChangeRequest(2, true);
	            }
            }
            else
            {
	            // Off the first floor, arriving from 10412 or from the crack screen gives 21; any
	            // other screen gives 20.
	            if (prevScreen.Data.Id == 10412 ||
	                prevScreen.Data.Id == UICrackScreen.ScreenId)
	            {
		            StateChangeRequest(21, true);
	            }
	            else
	            {
		            StateChangeRequest(20, true);
	            }
            }
        }
    }
}
