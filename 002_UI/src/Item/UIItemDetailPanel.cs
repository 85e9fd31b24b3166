/*
 * Shows a panel item with a front and a back side. The turn button flips it one way only, from
 * front to back. The pick button hands out the UIItemDetailBook.Page1ItemId page item: it consumes
 * the panel, silently adds the page and opens the page's detail view.
 */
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
    /// パネル
    /// </summary>
    public class UIItemDetailPanel : UIItemDetail
    {
        [SerializeField] private TextMeshProUGUI _name;
        [SerializeField] private Button _turnButton;
        [SerializeField] private Button _itemPickButton;
        [SerializeField] private GameObject _frontContent;
        [SerializeField] private GameObject _backContent;

        /// <summary>
        /// Kept only in this instance, so a new view starts on the front again.
        /// </summary>
        private bool _isFront = true;

        protected override void OnSetup()
        {
            _name.text = TextStringHelper.Get(Data.Name);

            _turnButton.onClick.AddListener(OnTurnButton);
            _itemPickButton.onClick.AddListener(OnItemPickButton);

            UpdateUI();
        }

        private void OnTurnButton()
        {
            // Once the back is showing, further presses do nothing; this class has no way back to
            // the front.
            if (_isFront)
            {
                _isFront = false;
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("open", 0.4f);
                UpdateUI();
            }
        }

        private void UpdateUI()
        {
            _frontContent.SetActive(_isFront);
            _backContent.SetActive(!_isFront);
        }

        private void OnItemPickButton()
        {
            var pageItem = new GDEItemData(UIItemDetailBook.Page1ItemId.ToString());
            // Skipped while the page item already counts as picked, so a second press cannot hand
            // it out again. This handler does not check which side is showing, and the panel view
            // is not destroyed here.
            if (!pageItem.IsPicked)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("pages", 0.4f);
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, Data);
                GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, pageItem);
                GlobalEvent.Invoke(MainEvent.GlobalForceOpenItemDetailUI, pageItem);
            }
        }
    }
}
