/*
 * Turns an equipped empty cup (10801) into a snow cup (10802) by consuming one item, picking up
 * the other and closing the item list. Any other equipped item does nothing. The logic is static,
 * so it can be called without an instance of this screen.
 */
using DG.Tweening;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI;
using UI.ItemPickup;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {
    public class UIEscapeDoorMiniOpenScreen : UIScreen {
        public const int EmptyCupItemId = 10801;
        private const int SnowCupItemId = 10802;
        [SerializeField] private Button _snowButton;
        protected override void OnStart() {
            _snowButton.onClick.AddListener(OnSnowButton);
        }
        private void OnSnowButton() {
            SnowButtonImpl();
        }
        public static void SnowButtonImpl() {
            if (MainController.EquipItemId == EmptyCupItemId) {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("can_snow", 0.4f);
                var emptyCupItem = new GameDataEditor.GDEItemData(EmptyCupItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, emptyCupItem);
                var snowCupItem = new GameDataEditor.GDEItemData(SnowCupItemId.ToString());
                // Set just before the pickup event so the pickup skips its own sound once, leaving
                // "can_snow" as the sound heard.
                UIItemPickupContainer.DisableSeOnce = true;
                GlobalEvent.Invoke(MainEvent.GlobalPickupItem, snowCupItem);
                GlobalEvent.Invoke(MainEvent.GlobalCloseItemList);
            }
        }
    }
}
