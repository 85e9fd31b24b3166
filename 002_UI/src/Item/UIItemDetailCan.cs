/*
 * Switches between an on image and an off image each time OnMessageButton runs, after the base
 * handling. The message is allowed only while the state is off, and the state starts off on every
 * setup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    public class UIItemDetailCan : UIItemDetailMessage
    {
        [SerializeField]
        private Image _onImage = null;
        [SerializeField]
        private Image _offImage = null;

        private bool isOn = false;

        protected override void OnSetup()
        {
            base.OnSetup();
            this.UpdateUI();
        }

        protected override void OnMessageButton()
        {
            base.OnMessageButton();
            this.isOn = !this.isOn;
            this.UpdateUI();
        }

        protected override bool CanShowMessage()
        {
            return !this.isOn;
        }

        private void UpdateUI()
        {
            this._onImage.gameObject.SetActive(this.isOn);
            this._offImage.gameObject.SetActive(!this.isOn);
        }
    }
}
