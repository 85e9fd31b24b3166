/*
 * Shows a match box item with its localized name and a button that flips between an on and an off
 * state. Each direction plays its own sound and swaps which of the two state objects is active.
 */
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
    /// マッチ
    /// </summary>
    public class UIItemDetailMatch : UIItemDetail
    {
        [SerializeField] private TextMeshProUGUI _name;
        [SerializeField] private Button _toggleButton;
        [SerializeField] private GameObject _on;
        [SerializeField] private GameObject _off;

        /// <summary>
        /// Defaults to false, so the off object shows after setup. The state lives only in this
        /// instance.
        /// </summary>
        private bool _isOn;

        protected override void OnSetup()
        {
            base.OnSetup();

            _name.text = TextStringHelper.Get(Data.Name);
            _toggleButton.onClick.AddListener(OnToggleButton);

            UpdateUI();
        }

        private void OnToggleButton()
        {
            _isOn = !_isOn;
            // The flag is flipped before this check, so the first sound plays when turning on and
            // the second when turning off.
            if (_isOn)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("box-of-matches", 0.4f);
            }
            else
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("box-of-matches1", 0.4f);
            }
            UpdateUI();
        }

        private void UpdateUI()
        {
            _on.SetActive(_isOn);
            _off.SetActive(!_isOn);
        }
    }
}
