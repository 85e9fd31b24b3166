/*
 * Defines the title flow: idle goes to the options on Trigger.Option and comes back on
 * Trigger.Next, while Trigger.Next from idle closes the title.
 */
using Garrotra.Logics;

namespace UI.Title
{
	public class UITitleStateManager : StateMachine<UITitleStateManager, UITitleContainer>
	{
		public override void SetupState()
		{
			var idle	= this.CreateState<IdleState>();
			var option	= this.CreateState<OptionState>();
			var close	= this.CreateState<CloseState>();
			
			this.DefineTransition(idle, option, Trigger.Option);
			this.DefineTransition(option, idle, Trigger.Next);
			this.DefineTransition(idle, close, Trigger.Next);
		}
	}
}
