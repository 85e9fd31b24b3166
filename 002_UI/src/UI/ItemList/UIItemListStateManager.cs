/*
 * Two-state machine for the item list: idle moves to close on Trigger.Next, and close has no
 * transition out.
 */
using Garrotra.Logics;

namespace UI.ItemList
{
	public class UIItemListStateManager : StateMachine<UIItemListStateManager, UIItemListContainer>
	{
		public override void SetupState()
		{
			var idleState = CreateState<IdleState>();
			var closeState = CreateState<CloseState>();
			DefineTransition( idleState, closeState, Trigger.Next );
		}
	}
}
