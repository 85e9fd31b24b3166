/*
 * Lets the player put the iron bar into the hole and take it back out. The result is kept both as
 * a stored flag and as a screen state. On start the saved flag picks one of two states, but only
 * once the item with HariItemId has been picked. Setting the bar consumes the equipped bar and
 * stores the flag. Picking it up clears the flag and returns the bar to the inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using GameDataEditor;
using Main;

namespace ScreenGame
{
    /// <summary>
    /// Hole screen on 2F where the iron bar is inserted. UIElevatorScreen.IsSetIronBar reads its
    /// flag to decide whether the car stops midway.
    /// </summary>
    public class UIElevator2FHoleScreen : UIScreen
    {
        public const int ScreenId = 20110;

        public const string Key_SetIronBar = "Key_SetIronBar";
        public const int IronBarItemId = 12301;
        public const int HariItemId = 11001;

        private const int StateOpenedHole = 1;
        private const int StateSetIronBar = 2;

        [SerializeField]
        private Button _setIronBarButton;
        [SerializeField]
        private Button _pickupIconBarButton;

        protected override void OnStart()
        {
            // Until item 11001 is picked, no state change is requested, so the screen stays in its
            // default state.
            if (new GDEItemData($"{HariItemId}").IsPicked)
            {
                if (Data.HasFlag(Key_SetIronBar))
                {
                    StateChangeRequest(StateSetIronBar);
                }
                else
                {
                    StateChangeRequest(StateOpenedHole);
                }
            }
            _setIronBarButton.onClick.AddListener(OnSetIronBarButton);
            _pickupIconBarButton.onClick.AddListener(OnPickupIronBarButton);
        }

        private void OnSetIronBarButton()
        {
            // Only reacts when the iron bar is the equipped item; any other equipped item, or
            // none, does nothing.
            if (MainController.EquipItemId == IronBarItemId)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("ironbar_sasu", 0.4f);
                var data = new GDEItemData($"{IronBarItemId}");
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, data);
                GlobalEvent.Invoke(MainEvent.GlobalCloseItemList);
                // With this flag stored, the next ride down from 2F in UIElevatorScreen stops at
                // the middle position instead of 1F.
                Data.SetFlag(Key_SetIronBar);
                StateChangeRequest(StateSetIronBar);
            }
        }

        private void OnPickupIronBarButton()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("ironbar_sasu", 0.4f);
            // Dropping the attribute undoes what the set button stored, so the elevator can again
            // ride from 2F all the way down to 1F.
            Data.RemoveAttribute(Key_SetIronBar);
            var data = new GDEItemData($"{IronBarItemId}");
            // The bar is handed back by raising its stored count by one, stamping its get time and
            // saving, not through the consume event used when setting it.
            data.Count += 1;
            data.UpdateGetAt();
            GDEDataManager.Save();
            GlobalEvent.Invoke(MainEvent.GlobalOpenItemList);
            StateChangeRequest(StateOpenedHole);
        }
    }
}
