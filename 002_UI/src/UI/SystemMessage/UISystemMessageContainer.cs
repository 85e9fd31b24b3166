/*
 * Shows a titled yes/no dialog. The caller fills its texts through Setup and reads Result after
 * the dialog closes. Either button records its answer, detaches both button handlers and closes
 * the container.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Garrotra.Logics;

namespace UI.SystemMessage
{
	/// <summary>
	/// システムメッセージ.
	/// </summary> 
	public class UISystemMessageContainer : UIContainer
	{
		[SerializeField] private TextMeshProUGUI	_title = default;
		[SerializeField] private TextMeshProUGUI	_message = default;
		[SerializeField] private TextMeshProUGUI	_yes = default;
		[SerializeField] private TextMeshProUGUI	_no = default;

		[SerializeField] private Button				_yesButon = default;
		[SerializeField] private Button				_noButton = default;
		
		/// <summary>
		/// Each button handler sets this just before Close, so it holds the choice once the dialog
		/// has closed.
		/// </summary>
		public UI.SystemMessage.Result Result { get; private set; }


		// ---------------------------------------------------------
		protected override void OnAwake()
		{
			this._yesButon.onClick.AddListener(this.OnYesButton);
			this._noButton.onClick.AddListener(this.OnNoButton);
		}


		// ---------------------------------------------------------
		public void Setup(string title, string message, string yes, string no = null)
		{
			this._title.SetText(title);
			this._message.SetText(message);
			this._yes.SetText(yes);
			this._no.SetText(no);
			// A null or empty no text hides the no button, which leaves a single-choice notice;
			// the no label is still given that text.
			this._noButton.gameObject.SetActive(!string.IsNullOrEmpty(no));
		}


		// ---------------------------------------------------------
		private void ResetCallback()
		{
			this._yesButon.onClick.RemoveListener(this.OnYesButton);
			this._noButton.onClick.RemoveListener(this.OnNoButton);
		}


		// ---------------------------------------------------------
		private void OnYesButton()
		{
			this.Result = UI.SystemMessage.Result.Yes;
			// Both handlers are detached here, so another click on either button cannot change
			// Result after the choice is made.
			this.ResetCallback();
			this.Close();
		}


		// ---------------------------------------------------------
		private void OnNoButton()
		{
			this.Result = UI.SystemMessage.Result.No;
			this.ResetCallback();
			this.Close();
		}
	}
}
