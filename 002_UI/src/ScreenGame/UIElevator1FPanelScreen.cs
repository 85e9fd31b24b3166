/*
 * Chooses the elevator panel's view from other screens' flags: state 2 when UIPullUpScreen has
 * Key_BoxUped, otherwise state 1 when UICrankUpScreen has Key_CrankExecuted.
 */
using GameDataEditor;

namespace ScreenGame
{
    public class UIElevator1FPanelScreen : UIScreen
    {
        public override void Enter(UIScreen prevScreen)
        {
	        if (App.DataHelper.HasScreenFlag(UIPullUpScreen.ScreenId, "Key_BoxUped"))
	        {
		        StateChangeRequest(2, true);
		        // Returning here means the crank flag is not checked once the box is up.
		        return;
	        }

	        var screen = new GDEScreenData(UICrankUpScreen.ScreenId.ToString());
	        if (screen.HasFlag(UICrankUpScreen.Key_CrankExecuted))
	        {
		        StateChangeRequest(1, true);
	        }
        }
    }
}
