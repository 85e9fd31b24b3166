/*
 * Shows a paper item that can be opened once and then stays open. The open state is stored as an
 * attribute key on the item data, so a new view reads it back at setup.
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
    /// 紙
    /// </summary>
    public class UIItemDetailPaper : UIItemDetail
    {
        [SerializeField] private TextMeshProUGUI _name;
        [SerializeField] private Button _openCloseButton;
        [SerializeField] private GameObject _openContent;
        [SerializeField] private GameObject _closeContent;

        private bool _isOpen;

        private const string Key_IsOpen = "Key_IsOpen";

        protected override void OnSetup()
        {
            _name.text = TextStringHelper.Get(Data.Name);
            _openCloseButton.onClick.AddListener(OnOpenCloseButton);

            // Only whether the key is present is checked.
            _isOpen = Data.HasAttributeKey(Key_IsOpen);

            UpdateUI();
        }

        private void OnOpenCloseButton()
        {
            // Opening is one-way; presses after the first do nothing, so the sound plays only
            // once.
            if (_isOpen)
            {
                return;
            }

            _isOpen = true;
            Data.AddAttribute(Key_IsOpen, "");
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("last_paper", 0.4f);

            UpdateUI();
        }

        private void UpdateUI()
        {
            _openContent.SetActive(_isOpen);
            _closeContent.SetActive(!_isOpen);
        }
    }
}
