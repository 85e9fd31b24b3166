using UnityEngine;
using System;

namespace com.taptap.sdk
{
    /// <summary>
    /// Abstract platform interface with four OpenTapTapForum overloads. Each adds parameters: app
    /// ID, then orientation, then a URI, then language, country and site.
    /// </summary>
    public abstract class TapTapSDKImpl
    {
        public abstract void OpenTapTapForum(String appid);

        public abstract void OpenTapTapForum(String appid, int orientation);

        public abstract void OpenTapTapForum(String appid, int orientation, String uri);

        public abstract void OpenTapTapForum(String appid, int orientation, String uri, String language, String country, String site);
    }
}
