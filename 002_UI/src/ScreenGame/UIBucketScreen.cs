/*
 * Handles a bucket with three buttons: heating it with a required equipped item, knocking it over
 * to release steam, and a snow button that passes to UIEscapeDoorMiniOpenScreen.SnowButtonImpl.
 * Progress is kept as flags on this screen's Data and replayed as view states on start.
 */
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Garrotra.Logics.Sounds;

namespace ScreenGame
{
	public class UIBucketScreen : UIScreen
	{
		public const int ScreenId = 10215;

		public const string Key_SetHot = "Key_SetHot";
		private const string Key_FallDown = "Key_FallDown";

		private const int ConsumeItemId = 10803;

		[SerializeField] private Button _bucketButton;
		[SerializeField] private Button _bucketFallDownButton;
		[SerializeField] private Button _snowButton;

		[SerializeField] private ParticleSystem _effectSteam;
		
		protected override void OnStart()
		{
			_bucketButton.onClick.AddListener(OnBucketButton);
			_bucketFallDownButton.onClick.AddListener(OnBucketFallDownButton);
			_snowButton.onClick.AddListener(OnSnowButton);
			// Fall-down is checked first, so when both flags are set the screen shows state 4, not
			// 2.
			if (Data.HasFlag(Key_FallDown))
			{
				StateChangeRequest(4, true);
			}
			else if (Data.HasFlag(Key_SetHot))
			{
				StateChangeRequest(2, true);
			}
			
			// Steam starts hidden even when state 4 is restored; only OnBucketFallDownButton shows
			// it.
			_effectSteam.gameObject.SetActive(false);
		}

		private void OnBucketButton()
		{
            // Only ConsumeItemId is accepted; any other equipped item, or none, just shows
            // notification text8.
            if (Main.MainController.EquipItemId == ConsumeItemId)
            {
	            SingletonMonoBehaviour<SoundManager>.I.Se.Play("bucket-water", 0.4f);
                Data.SetFlag(Key_SetHot);
				var item = new GDEItemData(ConsumeItemId.ToString());
                GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, item);
                GlobalEvent.Invoke(Main.MainEvent.GlobalCloseItemList);
				StateChangeRequest(1, true);
            }
            else
            {
            	SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(TextStringHelper.Get("text8"));
            }
		}

		private void OnBucketFallDownButton()
		{
			SingletonMonoBehaviour<SoundManager>.I.Se.Play("baketu_water", 0.4f);
			// Sets the flag that OnStart checks first, so later visits reopen in state 4.
			Data.SetFlag(Key_FallDown);
			StateChangeRequest(3, true);
			
			_effectSteam.gameObject.SetActive(true);
		}

		private void OnSnowButton()
		{
			UIEscapeDoorMiniOpenScreen.SnowButtonImpl();
		}
		
	}
}
