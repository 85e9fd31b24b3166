/*
 * Fits a handle into a drawer. With HandleItemId equipped, the button consumes the item, sets
 * Key_SetHandle and shows state 4. OnStart restores state 4 from that flag.
 */
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;
using Garrotra.Logics.Sounds;

namespace ScreenGame
{
    public class UIDrawerScreen : UIScreen
    {
        public const int ScreenId = 10321;
        public const string Key_SetHandle = "Key_SetHandle";

        public const int HandleItemId = 11501;

        [SerializeField] private Button _handleSetButton;

        protected override void OnStart()
        {
	        // Restoring and fitting use the same state, so the view matches either way.
	        if (Data.HasFlag(Key_SetHandle))
	        {
		        StateChangeRequest(4, true);
	        }

	        _handleSetButton.onClick.AddListener(OnHandleSetButton);
        }

        private void OnHandleSetButton()
        {
	        // HandleItemId is 11501, the same id as UIDrainScreen.PickupItemId, the item obtained
	        // there.
	        if (Main.MainController.EquipItemId == HandleItemId)
	        {
		        SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu", 0.4f);
		        Data.SetFlag(Key_SetHandle);
		        var item = new GDEItemData(HandleItemId.ToString());
		        GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, item);
		        GlobalEvent.Invoke(Main.MainEvent.GlobalCloseItemList);
		        StateChangeRequest(4, true);
	        }
	        else
	        {
		        // Any other equipped item, or none, shows text7.
		        this.Trigger(new ParamNotificationMessage{MessageTextString = "text7"});
	        }
        }
    }
}
