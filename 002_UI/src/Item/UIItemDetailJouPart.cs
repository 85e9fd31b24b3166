/*
 * Adds an on/off image toggle to the mixing item view. Setup wires the toggle button after the
 * base setup. Each press flips a local flag and swaps which of the two images is shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    /// <summary>
    /// Jouのパーツ
    /// </summary>
    public class UIItemDetailJouPart : UIItemDetailMix
    {
        [SerializeField] private GameObject _onImage;
        [SerializeField] private GameObject _offImage;
        [SerializeField] private Button _toggleButton;

        /// <summary>
        /// Starts true, so the on image shows first. The flag is kept only in this instance.
        /// </summary>
        private bool _isOn = true;

        protected override void OnSetup()
        {
            base.OnSetup();

            _toggleButton.onClick.AddListener(OnToggleButton);
            UpdateUI();
        }

        private void OnToggleButton()
        {
            // Toggling is ignored while the equipped item is
            // UIItemDetailPadLock.JouWithoutJouPartItemId, so the images stay as they are.
            if (Main.MainController.EquipItemId == UIItemDetailPadLock.JouWithoutJouPartItemId)
            {
                return;
            }

            _isOn = !_isOn;
            UpdateUI();
        }

        private void UpdateUI()
        {
            _onImage.SetActive(_isOn);
            _offImage.SetActive(!_isOn);
        }
    }
}
