/*
 * Declares two ad SDK callback contracts, one for show, complete, click and close events and one
 * for banner load, show, close and error.
 */
using UnityEngine;

namespace com.norriria.gameworks.plugin
{
    public interface IGWADSDKCallback
	{
        /// <summary>
        /// Each callback receives a string payload from the SDK.
        /// </summary>
        void onShowSuccessCallback(string pStr);
        void onShowFailedCallback(string pStr);
        void onADCompleteCallback(string pStr);
        void onADClickCallback(string pStr);
        void onADCloseCallback(string pStr);
    }

	public interface IGWADSDKBannerCallback
	{
        void onBannerLoaded (string pStr);
        void onBannerShow (string pStr);
        void onBannerClose (string pStr);
        void onBannerError (string pStr);
    }
}
