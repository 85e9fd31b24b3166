/*
 * Runs the title screen while idle. On entry it tells listeners through a global event whether
 * save data exists, then registers handlers for the title's global button events. Continue and
 * Start record a StartMode on the container and move to the close state, and Option moves to the
 * option state. The share, BBS and privacy buttons act without leaving idle. Leaving the state
 * unregisters every handler.
 */
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using Title;
using UI.Option;
using UI.PrivacyPolicy;
using UnityEngine;

namespace UI.Title
{
	public class IdleState : BaseState
	{
		// ---------------------------------------------------------
		protected override void OnStart()
		{
			// This is published each time idle starts, including on return from the options, so
			// the continue button follows the current save data.
			GlobalEvent.Invoke("ContinueButtonInteractable", App.DataHelper.GetUser().HasSaveData);
			this.SetupCallback();
		}


		// ---------------------------------------------------------
		protected override void OnFinish()
		{
			this.ResetCallback();
		}


		// ---------------------------------------------------------
		private void SetupCallback()
		{
			// Handlers are keyed by global event names, so each Register needs a matching
			// UnRegister in ResetCallback.
			GlobalEvent.Register("ContinueButton",	this.OnContinueButton);
			GlobalEvent.Register("StartButton",		this.OnStartButton);
			GlobalEvent.Register("OptionButton",	this.OnOptionButton);
			GlobalEvent.Register("TwitterButton",	this.OnTwitterButton);
			GlobalEvent.Register("BBSButton",	this.OnBBSButton);
			GlobalEvent.Register("PrivacyButton",	this.OnPrivacyButton);
		}


		// ---------------------------------------------------------
		private void ResetCallback()
		{
			GlobalEvent.UnRegister("ContinueButton",	this.OnContinueButton);
			GlobalEvent.UnRegister("StartButton",	this.OnStartButton);
			GlobalEvent.UnRegister("OptionButton",	this.OnOptionButton);
			GlobalEvent.UnRegister("TwitterButton",	this.OnTwitterButton);
			GlobalEvent.UnRegister("BBSButton",	this.OnBBSButton);
			GlobalEvent.UnRegister("PrivacyButton",	this.OnPrivacyButton);
		}


		// ---------------------------------------------------------
		private void OnContinueButton()
		{
			// StartMode is set before the trigger, so it is already on the container when the
			// close state runs.
			this.Owner.StartMode = StartMode.Continue;
			this.Manager.SetTrigger(Trigger.Next);
		}


		// ---------------------------------------------------------
		public void OnStartButton()
		{
			Debug.Log("111111111111111111112121212");
			// Handlers are dropped first, so further title button events cannot fire while the
			// state changes.
			this.ResetCallback();
			Debug.Log(App.DataHelper.GetUser().HasSaveData);
			// Both branches end in StartImpl, so Start begins from the beginning whether or not
			// save data exists.
			if (App.DataHelper.GetUser().HasSaveData)
			{
				Debug.Log(222222222222);
				this.StartImpl();
			}
			else
			{
				this.StartImpl();
                Debug.Log(555555555);
            }
		}


		private void StartImpl()
		{
			this.Owner.StartMode = StartMode.Beginning;
			this.Manager.SetTrigger(Trigger.Next);
		}


		// ---------------------------------------------------------
		private void OnOptionButton()
		{
			// Leaving idle runs OnFinish, which unregisters these handlers; OptionState returns
			// here with Trigger.Next, and OnStart registers them again.
			this.Manager.SetTrigger(Trigger.Option);
		}

		private void OnTwitterButton()
		{
			ShareUtility.ShareTwitter();
		}

		private void OnBBSButton()
		{
			BBSUtility.OpenBBS();
		}

		// ---------------------------------------------------------
		private void OnPrivacyButton()
		{
			// The privacy popup opens on top without a state change, so the title handlers stay
			// registered.
			SingletonMonoBehaviour<UIContainerManager>.I.Create<UIPrivacyPolicyContainer>(PathMap.Resource_UIPrivacyPolicyContainer, UIDepth.Popup5);
		}
	}
}
