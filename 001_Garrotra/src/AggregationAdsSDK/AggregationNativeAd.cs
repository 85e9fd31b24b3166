/*
 * Gives game code a static entry point for native ads. Apart from GetNativeAdData, its methods
 * only ensure a receiver exists and sometimes log or return a fixed value. Each entry first calls
 * InitReceiver, which creates a single persistent GameObject named "AggregationNativeAd" holding
 * this component. No listeners or callbacks are declared, so results reach callers only through
 * return values.
 */
using UnityEngine;

namespace AggregationAdsSDK
{
    /// <summary>
    /// Native聚合广告接口 入口
    /// </summary>
    public class AggregationNativeAd:MonoBehaviour
    {   
        
        private static AggregationNativeAd _instance;
        
        public static void InitSDK(string appkey,string[] blockids)
        {
            InitReceiver();
            
        }

        public static void SetDefaultLogPrint(bool isEnable)
        {
            InitReceiver();
            
        }
        public static void SetDebug(bool isDebug)
        {
            InitReceiver();
            
        }

        public static void SetWriteLogFile(bool isWriteLogFile)
        {
            InitReceiver();
            
        }

        public static void ValidateIntergration()
        {
            InitReceiver();
            Debug.Log("AggregationNativeAd:ValidateIntergration");
        }
        
        public static string GetCurrentSDKVersion()
        {
            InitReceiver();
            Debug.Log("AggregationNativeAd:GetCurrentSDKVersion");
            return "";
        }

        public static void SetLogLevel(string logLevel)
        {
            InitReceiver();
            Debug.Log("AggregationNativeAd:SetLogLevel");
        }
        
        public static void SetOptionInfo(NativeAdExtraOptionInfo optionInfo)
        {
            InitReceiver();
        }

        /// <summary>
        /// Builds a new NativeAdDataInfo on each call from fixed literals, so every blockid gets
        /// the same content: blockid "demo_blockid", rating 5, and a mainfigureLocalImgUrls array
        /// of two empty strings. Each caller receives its own object and may change it without
        /// affecting later calls.
        /// </summary>
        public static NativeAdDataInfo GetNativeAdData(string blockid)
        {
            InitReceiver();
            NativeAdDataInfo nativeAdDataInfo = new NativeAdDataInfo();
            nativeAdDataInfo.blockid = "demo_blockid";
            nativeAdDataInfo.adName="demo_adName";
            nativeAdDataInfo.title="demo_title";
            nativeAdDataInfo.iconLocalURL="demo_iconLocalURL";
            nativeAdDataInfo.iconLocalURL="";
            string[] mainfigureLocalImgUrls = new string[] { "", "" };
            nativeAdDataInfo.mainfigureLocalImgUrls = mainfigureLocalImgUrls;
            nativeAdDataInfo.descriptionText="demo_descriptionText";
            nativeAdDataInfo.rating=5;
            nativeAdDataInfo.actionLanguageText="立即安装";

            return nativeAdDataInfo;
        }

        public static void SetIsCanClick(string blockid, bool isCanClick)
        {
            InitReceiver();
        }
        public static void ReportNativeAdClick(string blockid)
        {
            InitReceiver();
        }

        /// <summary>
        /// ReportNativeAdClose and ReportNativeAdShow both return false on every call.
        /// </summary>
        public static bool ReportNativeAdClose(string blockid)
        {
            InitReceiver();
            return false;
        }

        public static bool ReportNativeAdShow(string blockid, string[] location, NativeAdDetailsInfo detailsInfo)
        {
            InitReceiver();
            return false;
        }


        public static void InitReceiver()
        {
            // A destroyed receiver compares equal to null through Unity's overloaded ==, so in
            // that case a fresh one is made.
            if (_instance == null)
            {
                var receiverObject = new GameObject("AggregationNativeAd");
                DontDestroyOnLoad(receiverObject);
                _instance = receiverObject.AddComponent<AggregationNativeAd>();
            }
        }

        public class AggregationNativeAdAndroid
        {
        }
    }
}
