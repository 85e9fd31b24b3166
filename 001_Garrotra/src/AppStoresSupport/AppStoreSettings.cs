/*
 * Serializable settings asset holding Unity client credentials and one per-store app setting (ID,
 * key, test mode). getAppInfo copies them into the AppInfo type from UnityEngine.Store.
 */
using System;
using UnityEngine;
using UnityEngine.Store;

namespace AppStoresSupport
{
    [Serializable]
    public class AppStoreSetting
    {
        public string AppID = "";
        public string AppKey = "";
        public bool IsTestMode = false;
    }

    [Serializable]
    public class AppStoreSettings : ScriptableObject
    {
        public string UnityClientID="";
        public string UnityClientKey="";
        public string UnityClientRSAPublicKey = "";

        public AppStoreSetting XiaomiAppStoreSetting=new AppStoreSetting();
        /// <summary>
        /// Builds a new AppInfo on every call. Client ID and key come from this asset, app ID and
        /// key come from the store setting, and IsTestMode becomes debug.
        /// </summary>
        public AppInfo getAppInfo()
        {
            AppInfo appInfo = new AppInfo()
            {
                clientId = UnityClientID,
                clientKey = UnityClientKey,
                appId = XiaomiAppStoreSetting.AppID,
                appKey = XiaomiAppStoreSetting.AppKey,
                debug = XiaomiAppStoreSetting.IsTestMode
            };
            return appInfo;
        }
    }
}
