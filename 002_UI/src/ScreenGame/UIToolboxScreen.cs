/*
 * Runs a locked toolbox screen holding one pickup item. Using item 12701 on the lock consumes it,
 * closes the item list, saves Key_Unlock and moves to state 1. A saved unlock sends the screen
 * straight to state 1 on later visits. The pickup button and the two animation objects are shown
 * or hidden from the IsPicked state of item 10801.
 */
using GameDataEditor;
using Main;
using Garrotra;
using Garrotra.Logics.Sounds;
using Garrotra.EasyEvent;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIToolboxScreen : UIScreen
    {
        public const string Key_Unlock = "Key_Unloc";
        public const int ScreenId = 20210;
        public const int UnlockItemId = 12701;
        const int PickupItem = 10801;

        [SerializeField] Button _unclockButton;
        [SerializeField] Button _pickupItemButton;
        [SerializeField] GameObject _animNoItemPickuped;
        [SerializeField] GameObject _animItemPickuped;

        protected override void OnStart()
        {
            _unclockButton.onClick.AddListener(OnUnlockButton);

            if(Data.HasFlag(Key_Unlock))
            {
                StateChangeRequest(1);
            }

            var item = new GDEItemData(PickupItem.ToString());
            // Once the item is picked, its button stays hidden and the picked-up animation object
            // is shown instead of the empty one.
            _pickupItemButton.gameObject.SetActive(!item.IsPicked);
            _animNoItemPickuped.SetActive(!item.IsPicked);
            _animItemPickuped.SetActive(item.IsPicked);
            _pickupItemButton.onClick.AddListener(OnPickupItemButton);
        }

        void OnUnlockButton()
        {
            if(MainController.EquipItemId == UnlockItemId)
            {
                SoundManager.I.Se.Play("key_sasu", 0.4f);
                Data.SetFlag(Key_Unlock);
                var item = new GDEItemData(UnlockItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, item);
                GlobalEvent.Invoke(MainEvent.GlobalCloseItemList);
                StateChangeRequest(1);
            }
        }

        void OnPickupItemButton()
        {
            // The button is hidden before checking IsPicked, so a second press cannot fire another
            // pickup.
            _pickupItemButton.gameObject.SetActive(false);
            var item = new GDEItemData(PickupItem.ToString());
            if(!item.IsPicked)
            {
                GlobalEvent.Invoke(MainEvent.GlobalPickupItem, item);
                // The animations are set from IsPicked read again after the pickup event, on the
                // same item instance that was passed to it.
                _animNoItemPickuped.SetActive(!item.IsPicked);
                _animItemPickuped.SetActive(item.IsPicked);
            }
        }
    }
}
