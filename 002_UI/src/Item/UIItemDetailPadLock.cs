/*
 * Shows a padlock item whose pick-up button replaces it with two items: JouWithoutJouPartItemId
 * and JouPartItemId. It consumes the padlock, adds both items silently, opens the part's detail
 * view and destroys itself. UIItemDetailJouPart also reads JouWithoutJouPartItemId, to block its
 * toggle while that item is equipped.
 */
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    /// <summary>
    /// 南京錠
    /// </summary>
    public class UIItemDetailPadLock : UIItemDetail
    {
        public const int JouPartItemId = 13401;
        public const int JouWithoutJouPartItemId = 13302;

        [SerializeField] private TextMeshProUGUI _name;
        [SerializeField] private Button _pickUpButton;

        private Tween _tween;

        protected override void OnSetup()
        {
            // base.OnSetup is not called here, so only the name and the button are set up.
            _name.text = TextStringHelper.Get(Data.Name);
            _pickUpButton.onClick.AddListener(OnPickupButton);
        }

        private void OnPickupButton()
        {
            GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, Data);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("switch1", 0.4f);
            var consumePickupData = new GDEItemData(JouWithoutJouPartItemId.ToString());
            var pickupData = new GDEItemData(JouPartItemId.ToString());
            // Both items are added silently, and only the part's detail view is opened afterwards.
            GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, consumePickupData);
            GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, pickupData);
            GlobalEvent.Invoke(MainEvent.GlobalForceOpenItemDetailUI, pickupData);
            Destroy(gameObject);
        }
    }
}
