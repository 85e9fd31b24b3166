/*
 * Shows a popup with three localized hint texts, filled once from the help_001 to help_003 string
 * keys when the container wakes, and closes it from its close button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Help
{
    /// <summary>
    /// 操作方法 UI.
    /// </summary>
	public class UIHelpContainer : UIContainer
	{
		[SerializeField] private TextMeshProUGUI _hint1 = default;
		[SerializeField] private TextMeshProUGUI _hint2 = default;
		[SerializeField] private TextMeshProUGUI _hint3 = default;
		[SerializeField] private Button _closeButton = default;

		// ---------------------------------------------------------
		protected override void OnAwake()
		{
			this._closeButton.onClick.AddListener(this.OnCloseButton);

			this._hint1.SetText(TextStringHelper.Get("help_001"));
			this._hint2.SetText(TextStringHelper.Get("help_002"));
			this._hint3.SetText(TextStringHelper.Get("help_003"));
		}


		// ---------------------------------------------------------
		private void ResetCallback()
		{
			this._closeButton.onClick.RemoveListener(this.OnCloseButton);
		}

		// ---------------------------------------------------------
		private void OnCloseButton()
		{
			// The listener is detached before Close, so further clicks while the container closes
			// no longer reach this handler.
			this.ResetCallback();
			this.Close();
		}
    }
}
