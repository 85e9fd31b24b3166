/*
 * Shows the crumpled memo item. Opening it reveals a pickup button, and picking it up consumes the
 * memo, silently adds two items and opens the detail view of the second one before destroying this
 * view.
 */
using Item;
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using Main;
using ScreenGame;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    public class UIItemDetailCrumpledMemo : UIItemDetail
    {
        public const int CrumpledMemoItemId = 12801;

        [SerializeField]
        private TextMeshProUGUI _name = null;
        [SerializeField]
        private Button _openButton = null;
        [SerializeField]
        private Button _pickupButton = null;

        protected override void OnSetup()
        {
            this._name.text = TextStringHelper.Get(this.Data.Name);
            this._openButton.onClick.AddListener(OnOpenButton);
            this._pickupButton.onClick.AddListener(OnPickupButton);
            // The pickup button stays hidden until the memo has been opened.
            this._pickupButton.gameObject.SetActive(false);
        }

        private void OnOpenButton()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("paper_open");
            this._pickupButton.gameObject.SetActive(true);
        }

        private void OnPickupButton()
        {
            GDEItemData crumpledMemoItemData = new GDEItemData(CrumpledMemoItemId.ToString());
            GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, crumpledMemoItemData);
            
            // Adds the item with UIKnifeScreen.MemoItemId and item 12901, the same id listed first
            // in UIItemDetailIconBox.PartItemIds. It then opens the detail view of 12901 in place
            // of this one.
            GDEItemData grayHelicopterIcon = new GDEItemData(UIKnifeScreen.MemoItemId.ToString());
            GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, grayHelicopterIcon);
            GDEItemData foldedPaper = new GDEItemData(12901.ToString());
            GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, foldedPaper);
            GlobalEvent.Invoke(MainEvent.GlobalForceOpenItemDetailUI, foldedPaper);
            
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("ItemPickup");
            Destroy(this.gameObject);
        }
    }
}
