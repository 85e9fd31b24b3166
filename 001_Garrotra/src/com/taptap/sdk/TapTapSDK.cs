/*
 * Opens the forum through a native plugin, with the route chosen by platform: on iPhone a new
 * iOSImpl makes the call, and on any other platform the call goes through AndroidJavaClass to the
 * Java class of the same name. The Config overload first splits its locale into a language code
 * and a region code, each empty when the locale is null. OnForumAppear and OnForumDisappear only
 * pass the event on to the callback that SetCallback last stored, and do nothing while none is
 * set.
 */
using UnityEngine;
using System;
using System.Globalization;

namespace com.taptap.sdk
{
    /// <summary>
    /// Entry point of the forum SDK. The native SDK reports the forum showing and hiding to the
    /// TapTapUnity object that InitSDK creates, which hands them on to the callback set here.
    /// </summary>
    public class TapTapSDK
    {
        public class Config
        {
            public String appid;
            public int orientation;
            public String uri;
            public CultureInfo locale;
            public String site;
        }

        public static readonly TapTapSDK Instance = new TapTapSDK();

        private TapTapCallback callback;

        public void SetCallback(TapTapCallback callback)
        {
            this.callback = callback;
        }

        public void InitSDK()
        {
            TapTapSDKListener.Init();
        }

        public void OpenTapTapForum(String appid, int orientation)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                new iOSImpl().OpenTapTapForum(appid, orientation);
                return;
            }
            new AndroidJavaClass("com.taptap.sdk.TapTapSDK").Call("openTapTapForum", appid, orientation);
        }

        public void OpenTapTapForum(Config config)
        {
            String language = config.locale != null ? config.locale.TwoLetterISOLanguageName : "";
            // The region is the second hyphen-separated part of the culture name: zh-CN gives
            // language zh and country CN, en gives an empty country, and zh-Hans-CN gives Hans.
            String country = config.locale != null && config.locale.Name.Contains("-") ? config.locale.Name.Split('-')[1] : "";
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                new iOSImpl().OpenTapTapForum(config.appid, config.orientation, config.uri, language, country, config.site);
                return;
            }
            new AndroidJavaClass("com.taptap.sdk.TapTapSDK").Call("openTapTapForum", config.appid, config.orientation, config.uri, language, country, config.site);
        }

        public void OnForumAppear()
        {
            this.callback?.OnForumAppear();
        }

        public void OnForumDisappear()
        {
            this.callback?.OnForumDisappear();
        }
    }
}
