/*
 * Defines the ad layer contract: banner placement values, banner listener callbacks, and a
 * template that requests, shows and hides banner, interstitial and reward ads.
 */
using System;
using UnityEngine;

namespace com.norriria.gameworks
{	
	public enum GameworksAdBannerGravity
	{
		TOP = 48,
		BOTTOM = 87
	}

	public interface IGameworksAdBannerListener
	{
		void OnBannerLoaded(string result);
		void OnBannerFailed(string result);
		void OnBannerClosed(string result);
		void OnBannerClicked(string result);
	}

	public interface IGameworksAdTemplate
    {
		void Init ();
        void SetBannerListener(IGameworksAdBannerListener adBannerListener);
        void SetBannerLayout(GameworksAdBannerGravity gravity, int width, int height);
        void RequestBanner ();
        void RequestInterstitial ();
		void RequestReward ();
		/// <summary>
		/// Lets callers check that a reward video is ready before calling ShowRewardAd.
		/// </summary>
		bool IsVideoAdAvaliable ();
		/// <summary>
		/// Exactly one of the two callbacks reports the reward ad outcome.
		/// </summary>
		void ShowRewardAd(Action successCallback, Action failCallback);
        void ShowBanner();
        void HideBanner();
    }
}
