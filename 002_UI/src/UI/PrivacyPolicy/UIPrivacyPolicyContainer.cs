/*
 * Shows the localized privacy policy text in a popup whose close button detaches its handler and
 * closes the container. The title screen opens it at Popup5 depth without leaving its idle state.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace UI.PrivacyPolicy
{
	/// <summary>
	/// プライバシーポリシー.
	/// </summary>
	public class UIPrivacyPolicyContainer : UIContainer
	{
		[SerializeField] private TextMeshProUGUI _text = default;
		[SerializeField] private Button _closeButton = default;
        
		// ---------------------------------------------------------
		protected override void OnAwake()
		{
			this._closeButton.onClick.AddListener(this.OnCloseButton);

			this._text.SetText(TextStringHelper.Get("privacyPolicy"));
		}


		// ---------------------------------------------------------
		private void ResetCallback()
		{
			this._closeButton.onClick.RemoveListener(this.OnCloseButton);
		}


		// ---------------------------------------------------------
		private void OnCloseButton()
		{
			this.ResetCallback();
			this.Close();
		}
	}
}
