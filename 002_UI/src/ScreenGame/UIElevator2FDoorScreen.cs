/*
 * Chooses the second-floor elevator door's view state from the previous screen and from whether
 * UIElevatorScreen reports the second floor, then marks the screen as entered.
 */
using GameDataEditor;

namespace ScreenGame
{
    public class UIElevator2FDoorScreen : UIScreen
    {
	    public const int ScreenId = 20100;

	    public const string Key_Entered = "Key_Entered";
	    
        public override void Enter(UIScreen prevScreen)
        {
	        base.Enter(prevScreen);

	        if (prevScreen == null)
	        {
		        if (!UIElevatorScreen.Is2F())
		        {
			        StateChangeRequest(20, true);
		        }
	        }
	        else
	        {
		        switch (prevScreen.Data.Id)
		        {
			        // Coming from the elevator gives state 2 on the second floor and state 22
			        // elsewhere.
			        case UIElevatorScreen.ScreenId :
				        if (UIElevatorScreen.Is2F())
				        {
					        StateChangeRequest(2, true);
				        }
				        else
				        {
					        StateChangeRequest(22, true);
				        }
				        break;
			        case UIElevator2FHoleScreen.ScreenId : 
				        StateChangeRequest(1, true);
				        break;
			        case 20101 :
				        StateChangeRequest(21, true);
				        break;
			        case UIPullUpScreen.ScreenId : 
				        StateChangeRequest(31, true);
				        break;
			        // Any other previous screen changes the state only when not on the second
			        // floor, to 20.
			        default :
				        if (!UIElevatorScreen.Is2F())
				        {
					        StateChangeRequest(20, true);
				        }
				        break;
		        }
	        }
	        
	        // Set on every Enter after the state is chosen, including when there is no previous
	        // screen.
	        Data.SetFlag(Key_Entered);
        }
    }
}
