/*
 * Defines the option menu's flow: from idle, Trigger.Next closes the menu and Trigger.GoTitle goes
 * through the fade back to the title scene.
 */
using Garrotra.Logics;

namespace UI.Option
{
	public class UIOptionStateManager : StateMachine<UIOptionStateManager, UIOptionContainer>
	{
		public override void SetupState()
		{
			var idle		= this.CreateState<IdleState>();
			var close		= this.CreateState<CloseState>();
			var goTitle		= this.CreateState<GoTitleState>();

			this.DefineTransition(idle, close, Trigger.Next);
			this.DefineTransition(idle, goTitle, Trigger.GoTitle);

		}
	}
}
