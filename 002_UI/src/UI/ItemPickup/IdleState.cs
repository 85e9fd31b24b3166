/*
 * Shows the picked-up item's icon and localized name, plays the pickup sound unless it is
 * suppressed once, and waits for the global CloseButton event, which moves the state machine to
 * its close state.
 */
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;

namespace UI.ItemPickup
{
	public class IdleState : State<UIItemPickupStateManager, UIItemPickupContainer>
	{
		// ---------------------------------------------------------
		protected override void OnStart()
		{
			GlobalEvent.Register("CloseButton", this.CloseButton);
			
			// Owner.Data is read here, so it must be assigned before this state starts.
			this.Owner.Image.sprite = App.AssetLoader.LoadItemIcon(this.Owner.Data);
			this.Owner.Text.text	= TextStringHelper.Get(this.Owner.Data.Name);

			// DisableSeOnce is one-shot: it is cleared here, so only the next pickup is silent.
			if (UIItemPickupContainer.DisableSeOnce)
			{
				UIItemPickupContainer.DisableSeOnce = false;
			}
			else
			{
				SoundManager.I.Se.Play("ItemPickup", 0.4f);	
			}

			// The steam particle effect is active only for the item whose Id equals 10803 and is
			// turned off for every other item.
			this.Owner.EffectSteam.gameObject.SetActive(this.Owner.Data.Id == 10803);
		}
		
		
		// ---------------------------------------------------------
		protected override void OnFinish()
		{
			// Unregistering stops the global CloseButton event from triggering this state after it
			// has finished.
			GlobalEvent.UnRegister("CloseButton", this.CloseButton);
		}

		private void CloseButton()
		{
			this.Manager.SetTrigger(Trigger.Next);
		}
	}
}
