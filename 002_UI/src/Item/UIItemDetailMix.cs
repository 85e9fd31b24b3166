/*
 * Combines two items into a third when this view's item and the equipped item form the configured
 * A/B pair, in either order. On a match it consumes both inputs, adds the output item silently,
 * opens the output's detail view and destroys this view.
 */
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    /// <summary>
    /// パーツを合成するアイテム
    /// </summary>
    public class UIItemDetailMix : UIItemDetailSimple
    {
        [SerializeField] private string _seName = "weapon02";
        [SerializeField] private int _itemAId;
        [SerializeField] private int _itemBId;
        [SerializeField] private int outputItemId;
        [SerializeField] private Button _mixButton;

        protected override void OnSetup()
        {
            base.OnSetup();

            _mixButton.onClick.AddListener(OnMixButton);
        }

        private void OnMixButton()
        {
            // Zero means no match. If neither branch applies, nothing happens; for example, the
            // view shows item A while item A itself is equipped. A configured id of 0 can never
            // trigger a mix, because 0 is read as no match.
            var otherItemId = 0;
            if (Data.Id == _itemAId && MainController.EquipItemId == _itemBId)
            {
                otherItemId = _itemBId;
            }
            else if (Data.Id == _itemBId && MainController.EquipItemId == _itemAId)
            {
                otherItemId = _itemAId;
            }

            if (otherItemId != 0)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(_seName, 0.4f);
                // This view's item is consumed first. The equipped partner, rebuilt from its id,
                // is consumed next, and only then is the output picked up.
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, Data);
                var consumeItemData = new GDEItemData(otherItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, consumeItemData);
                var pickupItemData = new GDEItemData(outputItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, pickupItemData);
                GlobalEvent.Invoke(MainEvent.GlobalForceOpenItemDetailUI, pickupItemData);
                // The view removes itself after handing over to the output item's detail view.
                Destroy(gameObject);
            }
        }
    }
}
