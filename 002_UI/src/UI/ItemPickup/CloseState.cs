/*
 * Closes the item pickup container as soon as the state machine enters this state.
 */
using Garrotra.Logics;
using UI.SystemMessage;

namespace UI.ItemPickup
{
	public class CloseState : State<UIItemPickupStateManager, UIItemPickupContainer>
	{
		protected override void OnStart()
		{
			this.Owner.Close();
		}
	}
}
