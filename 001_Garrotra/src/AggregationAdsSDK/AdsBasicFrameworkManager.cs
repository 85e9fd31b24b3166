/*
 * Keeps one app-wide consent listener and one hidden receiver object that hands consent changes to
 * it. Every public static entry first calls InitReceiver, which lazily creates a single persistent
 * GameObject carrying this component. updateConsent and showPrivacyPolicy then only write a log
 * line. The registered listener is invoked only from SetConsentSetListenerCallback, which turns an
 * incoming string into a bool.
 */
using UnityEngine;

namespace AggregationAdsSDK
{
    public class AdsBasicFrameworkManager:MonoBehaviour
    {
        public delegate void ConsentSetListener(bool consent);
        private static ConsentSetListener consentSetListener;

        public static void updateConsent(bool consent)
        {
            InitReceiver();
            Debug.Log("AdsBasicFrameworkManager:updateConsent");
        }

        public static void showPrivacyPolicy()
        {
            InitReceiver();
            Debug.Log("AdsBasicFrameworkManager:showPrivacyPolicy");
        }


        /// <summary>
        /// 设置用户同意状态监听
        /// </summary>
        /// <param name="listener"></param>
        public static void SetConsentSetListener(ConsentSetListener listener)
        {
            InitReceiver();
            AdsBasicFrameworkManager.consentSetListener = listener;
        }

        private static AdsBasicFrameworkManager _instance;

        public AdsBasicFrameworkManager() { }
        
        public static void InitReceiver()
        {
            if (_instance == null)
            {
                var receiverObject = new GameObject("AdsBasicFrameworkManager");
                DontDestroyOnLoad(receiverObject);
                _instance = receiverObject.AddComponent<AdsBasicFrameworkManager>();
            }
        }

        public void SetConsentSetListenerCallback(string message)
        {
            if (AdsBasicFrameworkManager.consentSetListener != null)
            {
                // Any message other than exactly "0" counts as consent: "0" gives false, while
                // "1", "" or null all give true. When no listener is set, nothing happens.
                bool consent = message == "0" ? false : true;
                AdsBasicFrameworkManager.consentSetListener(consent);
            }
        }

    }
}
