/*
 * Controls the duct inside the first-floor elevator. A panel item can be taken once all four screw
 * flags are set, and a chain lock item can be fitted once UIPullUpScreen records Key_IsDowned. On
 * each Enter, the view state comes from flags on UIPullUpScreen and from whether the panel item
 * has been picked.
 */
using System.Linq;
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;
using Garrotra.Logics.Sounds;


namespace ScreenGame
{
	public class UIElevator1FInsideDuctScreen : UIScreen
	{
		public const int ScreenId = 10415;
		
        public const string Key_SetChainLock = "Key_SetChainLock";
        public const string Key_SawChain = "Key_SawChain";

        /// <summary>
        /// All four must be set on this screen's saved data before OnPanelGetButton hands over the
        /// panel.
        /// </summary>
        public static readonly string[] Key_LoosenScrews =
        {
            "LoosenScrew0",
            "LoosenScrew1",
            "LoosenScrew2",
            "LoosenScrew3",
        };

        public const int ChainLockItemId = 13301;
        [SerializeField] private Button _panelGetButton;
		[SerializeField] private Button _setChainLockButton;
        [SerializeField] private GameObject _chainLock;

        public const int PanelItemId = 13501;
        
        public override void Enter(UIScreen prevScreen)
        {
	        base.Enter(prevScreen);
			// Key_BoxUped on the pull-up screen takes priority over the panel state.
			if (App.DataHelper.HasScreenFlag(
				UIPullUpScreen.ScreenId, "Key_BoxUped"))
			{
				StateChangeRequest(2, true);
			}
			else if (IsPanelGet())
	        {
		        StateChangeRequest(1, true);
	        }
	        _panelGetButton.onClick.AddListener(OnPanelGetButton);
	        _setChainLockButton.onClick.AddListener(OnSetChainLockButton);

	        // Copies the pull-up screen's Key_IsDowned into Key_SawChain on this screen on every
	        // Enter.
	        if (App.DataHelper.HasScreenFlag(
		        UIPullUpScreen.ScreenId, "Key_IsDowned"))
	        {
		        Data.SetFlag(Key_SawChain);
	        }
        }

        private void OnPanelGetButton()
        {
	        // Loads the saved data for this screen's own id and tests the screw flags on it.
	        var screen = new GDEScreenData(Data.Id.ToString());
	        // All is true only when every entry passes, so a single unset screw flag blocks the
	        // pickup.
	        if (Key_LoosenScrews.All(value => screen.HasFlag(value)))
	        {
		        var item = new GDEItemData(PanelItemId.ToString());
		        // Checking IsPicked keeps the panel from being handed out twice.
		        if (!item.IsPicked)
		        {
			        StateChangeRequest(1, true);
			        GlobalEvent.Invoke(Main.MainEvent.GlobalPickupItem, item);
		        }
	        }
        }

        private bool IsPanelGet()
        {
	        var item = new GDEItemData(PanelItemId.ToString());
	        return item.IsPicked;
        }

        private void OnSetChainLockButton()
        {
	        // Once Key_SetChainLock is set, further presses do nothing, not even show a
	        // notification.
	        if (!Data.HasFlag(Key_SetChainLock))
	        {
		        // Both conditions are needed; if either is missing, text14 is shown.
		        if (App.DataHelper.HasScreenFlag(UIPullUpScreen.ScreenId, "Key_IsDowned") &&
		            Main.MainController.EquipItemId == ChainLockItemId)
		        {
			        SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
			        SingletonMonoBehaviour<SoundManager>.I.Se.Play("ate-latch", 0.4f);
			        SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu2", 0.4f);
			        _chainLock.SetActive(true);
			        Data.SetFlag(Key_SetChainLock);
			        
			        // Built from EquipItemId, which equals ChainLockItemId inside this branch.
			        var item = new GDEItemData(Main.MainController.EquipItemId.ToString());
			        GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, item);
		        }
		        else
		        {
			        SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(TextStringHelper.Get("text14"));
		        }
	        }
        }
    }
}
