/*
 * Creates one persistent GameObject named "AggregationSplashAd" carrying this component through
 * InitReceiver, and keeps it in _instance so later calls reuse it. initAndShowAd does nothing
 * beyond calling InitReceiver.
 */
using UnityEngine;

namespace AggregationAdsSDK
{
    /// <summary>
    /// 开屏聚合广告 入口
    /// </summary>
    public class AggregationSplashAd:MonoBehaviour
    {   
        
        private static AggregationSplashAd _instance;
        
        public static void initAndShowAd(string appkey,string blockid)
        {
            InitReceiver();
            
        }


        public static void InitReceiver()
        {
            if (_instance == null)
            {
                var receiverObject = new GameObject("AggregationSplashAd");
                DontDestroyOnLoad(receiverObject);
                _instance = receiverObject.AddComponent<AggregationSplashAd>();
            }
        }

        public class AggregationSplashAdAndroid
        {
        }
    }
}
