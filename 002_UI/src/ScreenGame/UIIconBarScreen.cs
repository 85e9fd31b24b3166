/*
 * A bolt freed with a spanner. With item 12201 equipped, a bolt press plays a sound, sets
 * Key_Unlock, closes the item list, consumes the spanner and switches to state 1. OnStart restores
 * state 1 from the flag, and any other equipped item does nothing.
 */
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {
    public class UIIconBarScreen : UIScreen {
        private const string Key_Unlock = "Key_Unlock";
        public const int NeedSpannerItemId = 12201;

        [SerializeField] private Button _boltButton;

        protected override void OnStart() {
            if (Data.HasFlag(Key_Unlock)) {
                StateChangeRequest(1, true);
            }
            _boltButton.onClick.AddListener(OnBoltButton);
        }

        private void OnBoltButton() {
            if (MainController.EquipItemId == NeedSpannerItemId) {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("supana_sound2", 0.4f);
                Data.SetFlag(Key_Unlock);
                GlobalEvent.Invoke(MainEvent.GlobalCloseItemList);
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, new GDEItemData(NeedSpannerItemId.ToString()));
                StateChangeRequest(1, true);
            }
        }
    }
}
