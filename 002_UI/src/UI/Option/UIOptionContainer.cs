/*
 * Holds the option menu's labels, buttons, sound toggles and info text, which IdleState reads
 * through its Owner to wire handlers and show settings.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Option
{
	public class UIOptionContainer : UIStateContainer<UIOptionStateManager, UIOptionContainer>
	{
		[SerializeField] private ImageButton _bgmToggle = default;
		[SerializeField] private ImageButton _seToggle = default;

		// テキスト
		[SerializeField] public TextMeshProUGUI MainMenuText = default;		// メインメニューへ
		/// <summary>
		/// IdleState fills this with the localized walkthroughs label.
		/// </summary>
		[SerializeField] public TextMeshProUGUI WebSizeText = default;
		[SerializeField] public TextMeshProUGUI ReviewText = default;		// 好评
        
		// ボタン
		[SerializeField] public Button CloseButton = default;
		[SerializeField] public Button MainMenuButton = default;
		[SerializeField] public Button LanguageButton = default;
		[SerializeField] public Button WebSiteButton = default;
		[SerializeField] public Button ReviewButton = default;
		[SerializeField] public Button BillingButton = default;
		[SerializeField] public Button InfoButton = default;
		[SerializeField] public Button HelpButton = default;

		/// <summary>
		/// Shows walkthrough unlock progress from the WelletecAd ad count.
		/// </summary>
		public Text info;
		public int adcount;


		/// <summary>
		/// The toggles are serialized privately and exposed read-only, so states can use them but
		/// not replace them.
		/// </summary>
		public ImageButton BgmToggle => this._bgmToggle;
		public ImageButton SeToggle => this._seToggle;
	}
}
