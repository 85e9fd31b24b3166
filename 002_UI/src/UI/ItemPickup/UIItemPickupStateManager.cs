/*
 * Builds the pickup popup's two-state flow, in which idle moves to the close state when
 * Trigger.Next is set.
 */
using Garrotra.Logics;

namespace UI.ItemPickup
{
	public class UIItemPickupStateManager : StateMachine<UIItemPickupStateManager, UIItemPickupContainer>
	{
		public override void SetupState()
		{
			var idle  = this.CreateState<IdleState>();
			var close = this.CreateState<CloseState>();

			this.DefineTransition(idle, close, Trigger.Next);
		}
	}
}
