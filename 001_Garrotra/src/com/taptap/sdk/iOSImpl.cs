using UnityEngine;
using System;


namespace com.taptap.sdk
{
    /// <summary>
    /// Implements all four OpenTapTapForum overloads of TapTapSDKImpl with empty bodies, so any
    /// call on this implementation returns at once with no effect.
    /// </summary>
    public class iOSImpl:TapTapSDKImpl
    {
        public override void OpenTapTapForum(String appid)
        {

        }

        public override void OpenTapTapForum(String appid, int orientation)
        {

        }

        public override void OpenTapTapForum(String appid, int orientation, String uri)
        {

        }

        public override void OpenTapTapForum(String appid, int orientation, String uri, String language, String country, String site)
        {

        }


    }
}
