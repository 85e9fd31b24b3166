/*
 * Runs the option menu while it is open. It wires the menu's buttons and sound toggles to
 * handlers, shows the saved BGM and SE settings and localized labels, and keeps an ad-count
 * progress text in info. The close and main menu buttons set a trigger that moves the state
 * machine to its close or go-to-title state. The walkthrough button opens a language-specific page
 * once five ads are counted in PlayerPrefs; below that it shows a video ad that adds one to the
 * count. The info and help buttons detach every handler while their popup is open and reattach
 * them when it finalizes.
 */
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using TMPro;
using UnityEngine.SceneManagement;
using System.Globalization;
using UI.SystemMessage;
using com.norriria.gameworks;
using UI.Help;
using UI.Main;
using UnityEngine;
using com.taptap.sdk;
using UnityEngine.UI;

namespace UI.Option
{
	public class IdleState : State<UIOptionStateManager, UIOptionContainer>
	{
		/// <summary>
		/// Set when the state finishes. SetupCallback then does nothing, so a popup that finalizes
		/// after the menu has left this state does not reattach handlers.
		/// </summary>
		private bool isInActive;

		// ---------------------------------------------------------
		protected override void OnStart()
		{
			this.SetupCallback();

			// UpdateCount fills the info text from the stored ad count before the menu is used.
			this.UpdateCount();
			var user = App.DataHelper.GetUser();
			this.Owner.BgmToggle.SetActiveImage(user.EnableBgm);
			this.Owner.SeToggle.SetActiveImage(user.EnableSe);
			
			this.Owner.MainMenuText.SetText(TextStringHelper.Get("gmp_mainmenu"));
			this.Owner.WebSizeText.SetText(TextStringHelper.Get("gmp_walkthroughs"));
			this.Owner.ReviewText.SetText(TextStringHelper.Get("gmp_rateus"));
		}


		// ---------------------------------------------------------
		protected override void OnFinish()
		{
			this.ResetCallback();
			this.isInActive = true;
		}


		// ---------------------------------------------------------
		private void SetupCallback()
		{
			if (this.isInActive) { return; }
			this.Owner.CloseButton.onClick.AddListener(this.CloseButton);
			this.Owner.MainMenuButton.onClick.AddListener(this.MainMenuButton);
			this.Owner.LanguageButton.onClick.AddListener(this.LanguageButton);
			this.Owner.WebSiteButton.onClick.AddListener(this.WebSiteButton);
			this.Owner.ReviewButton.onClick.AddListener(this.ReviewButton);
			this.Owner.BillingButton.onClick.AddListener(this.BillingButton);
			this.Owner.InfoButton.onClick.AddListener(this.OnInfoButton);
			this.Owner.HelpButton.onClick.AddListener(this.OnHelpButton);
			this.Owner.BgmToggle.OnClick += this.OnBgmToggle;
			this.Owner.SeToggle.OnClick += this.OnSeToggle;
		}


		// ---------------------------------------------------------
		private void ResetCallback()
		{
			this.Owner.CloseButton.onClick.RemoveListener(this.CloseButton);
			this.Owner.MainMenuButton.onClick.RemoveListener(this.MainMenuButton);
			this.Owner.LanguageButton.onClick.RemoveListener(this.LanguageButton);
			this.Owner.WebSiteButton.onClick.RemoveListener(this.WebSiteButton);
			this.Owner.ReviewButton.onClick.RemoveListener(this.ReviewButton);
			this.Owner.BillingButton.onClick.RemoveListener(this.BillingButton);
			this.Owner.InfoButton.onClick.RemoveListener(this.OnInfoButton);
			this.Owner.HelpButton.onClick.RemoveListener(this.OnHelpButton);
			this.Owner.BgmToggle.OnClick -= this.OnBgmToggle;
			this.Owner.SeToggle.OnClick -= this.OnSeToggle;
		}


		// ---------------------------------------------------------
		/// <summary>
		/// Close button callback.
		/// </summary>
		private void CloseButton()
		{
			this.Manager.SetTrigger(Trigger.Next);
		}


		// ---------------------------------------------------------
		/// <summary>
		/// To the title button callback.
		/// </summary>
		private void MainMenuButton()
		{
			// Only in the Main scene does this go through GoTitleState's fade and title load; in
			// any other scene the option menu just closes.
			if (SceneManager.GetActiveScene().name == "Main")
			{
				this.Manager.SetTrigger(Trigger.GoTitle);
			}
			else
			{
				this.Manager.SetTrigger(Trigger.Next);
			}
		}


		// ---------------------------------------------------------
		/// <summary>
		/// To the switch language button callback.
		/// </summary>
		private void LanguageButton()
		{
		}

		private void UpdateCount()
		{
			// WelletecAd counts watched ads; PlayerPrefs.GetInt returns 0 when the key was never
			// set.
			string count = PlayerPrefs.GetInt("WelletecAd").ToString();
		
			this.Owner.info.text = "观看五次广告可解锁完整攻略（"+count+" / 5 ）";

			// From five ads on the text is a single space; below that it shows the count over 5,
			// for example 3 / 5.
			if (PlayerPrefs.GetInt("WelletecAd") >= 5)
			{
				this.Owner.info.text = " ";
			}
			else
			{
				this.Owner.info.text = "观看五次广告可解锁完整攻略（" + count + " / 5 ）";
			}

			
		}

		private void WebSiteButton()
		{
			string count = PlayerPrefs.GetInt("WelletecAd").ToString();
			// Five or more counted ads unlock the walkthrough page; fewer show the progress and
			// offer another ad.
			if ( PlayerPrefs.GetInt("WelletecAd") >= 5)
			{
				if (SystemManager.I.Language == SystemLanguage.Japanese)
				{
					Application.OpenURL("https://walkthroughs.gamestudio.example/rime/");
				}
				else
				{
                    
					// Languages other than Japanese and the two Chinese variants fall back to en,
					// so with Chinese Simplified the page suffix becomes zh_Hans.
					string	lang= "en";
					switch (SystemManager.I.Language)
					{
						case SystemLanguage.ChineseSimplified:		{	lang = "zh_Hans";	}break;
						case SystemLanguage.ChineseTraditional:		{	lang = "zh_Hant";	}break;
					}
					Application.OpenURL("https://walkthroughs.gamestudio.example/rime-"+lang+"/");
				}

				this.Owner.info.text = " ";
			}
			else
			{
				this.Owner.info.text = "观看五次广告可解锁完整攻略（" + count + " / 5 ）";
				// When ShowVideo calls its first callback, the stored count goes up by one and
				// UpdateCount refreshes the text, so a count of 4 becomes 5 and the text turns
				// blank.
				GameAdManager.Instance.ShowVideo(() =>
				{
					var newCount = PlayerPrefs.GetInt("WelletecAd")+1;
					PlayerPrefs.SetInt("WelletecAd", newCount);
					this.UpdateCount();

				}, () =>
				{

				});
			}
			
		}

		public void onTapClick()
		{
			TapTapSDK.Config config = new TapTapSDK.Config();
			config.appid = "YOUR_TAPTAP_APP_ID";
			config.orientation = 0;
			config.uri = null;
			config.locale = new CultureInfo("zh-CN");
			config.site = "cn";
			TapTapSDK.Instance.OpenTapTapForum(config);

		}

		private void ReviewButton()
		{
			ReviewUtility.Review();
		}


		// ---------------------------------------------------------
		/// <summary>
		/// To the billing button callback.
		/// </summary>
		private void BillingButton()
		{
		}


		// ---------------------------------------------------------
		private void OnBgmToggle()
		{
			// Each toggle flips the stored user setting, saves it, then updates the toggle image
			// and the sound manager so all three match.
			var user = App.DataHelper.GetUser();
			user.EnableBgm = !user.EnableBgm;
			App.DataHelper.Save();
			
			this.Owner.BgmToggle.SetActiveImage(user.EnableBgm);
			SoundManager.I.Bgm.Enable = user.EnableBgm;
		}


		// ---------------------------------------------------------
		private void OnSeToggle()
		{
			var user = App.DataHelper.GetUser();
			user.EnableSe = !user.EnableSe;
			App.DataHelper.Save();
			
			this.Owner.SeToggle.SetActiveImage(user.EnableSe);
			SoundManager.I.Se.Enable  = user.EnableSe;
		}
		
		
		// ---------------------------------------------------------
		private void OnInfoButton()
		{
			// Handlers are removed while the credits popup is open, so menu buttons underneath do
			// nothing until it finalizes and SetupCallback rewires them.
			this.ResetCallback();
			UIContainerManager.I.Create<UI.Help.UIInfoContainer>(PathMap.Resource_UIInfoContainer, UIDepth.Popup5).OnFinalizeEvent += () =>
			{
				this.SetupCallback();
			};			
		}


		// ---------------------------------------------------------
		private void OnHelpButton()
		{
			// Follows the same pattern as OnInfoButton, for the help popup.
			this.ResetCallback();
			UIContainerManager.I.Create<UI.Help.UIHelpContainer>(PathMap.Resource_UIHelpContainer, UIDepth.Popup5).OnFinalizeEvent += () =>
			{
				this.SetupCallback();
			};
		}
	}
}
