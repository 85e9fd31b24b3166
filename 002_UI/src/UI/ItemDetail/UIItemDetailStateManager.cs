/*
 * Two-state machine for the item detail popup: idle moves to close on Trigger.Next, and close has
 * no transition out.
 */
using Garrotra.Logics;

namespace UI.ItemDetail
{
	public class UIItemDetailStateManager : StateMachine<UIItemDetailStateManager, UIItemDetailContainer>
	{
		public override void SetupState()
		{
			var idleState = CreateState<IdleState>();
			var closeState = CreateState<CloseState>();
			DefineTransition( idleState, closeState, Trigger.Next );
		}
	}
}
