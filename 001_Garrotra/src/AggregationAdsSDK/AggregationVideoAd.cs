/*
 * Bridges a video-ad plugin and game code through one persistent GameObject named
 * AggregationVideoAd. Game code sets one listener per event through the static Set...Listener
 * methods, and each of those first calls InitReceiver so the receiving component exists. Events
 * come in as single-string calls on that component's Set...Callback methods. These parse the
 * string where needed and invoke the matching static listener, or do nothing when none is set.
 * Listeners are held in static fields, so they outlast scene loads and every caller shares them.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;


namespace AggregationAdsSDK
{
    public class AggregationVideoAd : MonoBehaviour
    {

        /// <summary>
        /// Each listener field holds at most one delegate. Its setter assigns rather than combines,
        /// so a later call replaces the earlier listener, and passing null turns that event off.
        /// </summary>
        public delegate void VideoAdLoadSuccessListener();
        private static VideoAdLoadSuccessListener videoAdLoadSuccessListener;

        public delegate void VideoAdLoadFailedListener(string errormsg);
        private static VideoAdLoadFailedListener videoAdLoadFailedListener;

        public delegate void VideoAdShowSuccessListener(string blockid);
        private static VideoAdShowSuccessListener videoAdShowSuccessListener;

        public delegate void VideoAdShowFailedListener(string blockid, string errormsg);
        private static VideoAdShowFailedListener videoAdShowFailedListener;

        public delegate void VideoAdDidClickedListener(string blockid);
        private static VideoAdDidClickedListener videoAdDidClickedListener;

        public delegate void VideoAdIsRewardListener(string blockid, bool isReward);
        private static VideoAdIsRewardListener videoAdIsRewardListener;

        public delegate void VideoAdDidClosedListener(string blockid);
        private static VideoAdDidClosedListener videoAdDidClosedListener;

        public delegate void VideoAdListener(string msg, string blockid);
        private static VideoAdListener videoAdListener;

        public delegate void VideoAdErrorMsgListener(string msg);
        private static VideoAdErrorMsgListener videoAdErrorMsgListener;


        /// <summary>
        /// Only InitReceiver sets this. Unity's overloaded null check also reports a destroyed
        /// component as null, so InitReceiver would then build a new receiver.
        /// </summary>
        private static AggregationVideoAd _instance;


        public static void InitSDK(string appkey, string[] blockids)
        {
            InitReceiver();
            Debug.Log("AggregationVideoAd:InitSDK");
        }

        public static void SetDefaultLogPrint(bool isEnable)
        {
        }

        public static void SetDebug(bool isDebug)
        {
            InitReceiver();
            Debug.Log("AggregationVideoAd:SetDebug:" + isDebug);
        }

        public static void SetWriteLogFile(bool isWriteLogFile)
        {
            InitReceiver();
            Debug.Log("AggregationVideoAd:SetWriteLogFile:" + isWriteLogFile);
        }


        public static void Show(string blockid)
        {
            InitReceiver();
            Debug.Log("AggregationVideoAd:Show");
        }


        public static bool IsAvailable(string blockid)
        {
            InitReceiver();
            Debug.Log("AggregationVideoAd:IsAvailable");
            return false;
        }

        public static void ValidateIntergration()
        {
            InitReceiver();
            Debug.Log("AggregationVideoAd:ValidateIntergration");
        }


        //广告视频资源加载成功
        public static void SetVideoAdLoadSuccessListener(VideoAdLoadSuccessListener listener)
        {
            InitReceiver();
            videoAdLoadSuccessListener = listener;
        }

        //广告视频资源加载失败
        public static void SetVideoAdLoadFailedListener(VideoAdLoadFailedListener listener)
        {
            InitReceiver();
            videoAdLoadFailedListener = listener;
        }

        //广告成功展现回调
        public static void SetVideoAdShowSuccessListener(VideoAdShowSuccessListener listener)
        {
            InitReceiver();
            videoAdShowSuccessListener = listener;
        }

        //广告展现失败
        public static void SetVideoAdShowFailedListener(VideoAdShowFailedListener listener)
        {
            InitReceiver();
            videoAdShowFailedListener = listener;
        }

        //广告点击回调
        public static void SetVideoAdDidClickedListener(VideoAdDidClickedListener listener)
        {
            InitReceiver();
            videoAdDidClickedListener = listener;
        }

        //广告奖励视频是否完整看完
        public static void SetVideoAdIsRewardListener(VideoAdIsRewardListener listener)
        {
            InitReceiver();
            videoAdIsRewardListener = listener;
        }

        //广告关闭回调
        public static void SetVideoAdDidClosedListener(VideoAdDidClosedListener listener)
        {
            InitReceiver();
            videoAdDidClosedListener = listener;
        }

        //统一监听
        public static void SetVideoAdListener(VideoAdListener listener)
        {
            InitReceiver();
            videoAdListener = listener;
        }

        //监听错误信息
        public static void SetVideoAdErrorMsgListener(VideoAdErrorMsgListener listener)
        {
            InitReceiver();
            videoAdErrorMsgListener = listener;
        }

        /// <summary>
        /// Creates the receiver lazily the first time any public entry point runs.
        /// DontDestroyOnLoad keeps it, and its callback methods, alive across scene changes.
        /// </summary>
        public static void InitReceiver()
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("AggregationVideoAd");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _instance = go.AddComponent<AggregationVideoAd>();
            }
        }


        /// <summary>
        /// The incoming message is not passed on, because the load-success listener takes no
        /// arguments.
        /// </summary>
        public void SetVideoAdLoadSuccessCallback(string message)
        {
            if (videoAdLoadSuccessListener != null)
            {
                videoAdLoadSuccessListener();
            }
        }


        public void SetVideoAdLoadFailedCallback(string message)
        {
            if (videoAdLoadFailedListener != null)
            {
                videoAdLoadFailedListener(message);
            }
        }

        public void SetVideoAdShowSuccessCallback(string message)
        {
            if (videoAdShowSuccessListener != null)
            {
                videoAdShowSuccessListener(message);
            }
        }

        /// <summary>
        /// Expects the form blockid&lt;&amp;&amp;&gt;error, split on the literal separator. For
        /// example, 'b1&lt;&amp;&amp;&gt;timeout' gives blockId 'b1' and errormsg 'timeout'. The
        /// message must contain the separator, because s[1] is read. Text after a second separator
        /// is dropped. The split runs only when a listener is set.
        /// </summary>
        public void SetVideoAdShowFailedCallback(string message)
        {
            if (videoAdShowFailedListener != null)
            {
                string[] s = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockId = s[0];
                string errormsg = s[1];
                videoAdShowFailedListener(blockId, errormsg);
            }
        }

        public void SetVideoAdDidClickedCallback(string message)
        {
            if (videoAdDidClickedListener != null)
            {
                videoAdDidClickedListener(message);
            }
        }

        /// <summary>
        /// Uses the same blockid&lt;&amp;&amp;&gt;flag format as the show-failed callback. Only
        /// 'YES' maps to true and only 'NO' maps to false; any other text, such as 'yes', keeps the
        /// default of true. For example, 'b2&lt;&amp;&amp;&gt;NO' calls the listener with ('b2',
        /// false).
        /// </summary>
        public void SetVideoAdIsRewardCallback(string message)
        {
            if (videoAdIsRewardListener != null)
            {
                string[] s = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockId = s[0];
                string isReward = s[1];
                bool rewardBool = true;
                if (isReward == "YES")
                {
                    rewardBool = true;
                }
                if (isReward == "NO")
                {
                    rewardBool = false;
                }
                videoAdIsRewardListener(blockId, rewardBool);
            }
        }

        public void SetVideoAdDidClosedCallback(string message)
        {
            if (videoAdDidClosedListener != null)
            {
                videoAdDidClosedListener(message);
            }
        }

        /// <summary>
        /// This is the unified channel, and its message has the form msg,blockid split on commas.
        /// For example, 'loaded,b1' reaches the unified listener as ('loaded', 'b1'). The message
        /// needs at least one comma, because sArray[1] is read. A comma inside the message part
        /// would shift the fields.
        /// </summary>
        public void SetCallback(string message)
        {
            string[] sArray = message.Split(',');
            SetCallbackForBlockid(sArray[0], sArray[1]);
        }

        public void SetErrorMsgCallback(string message)
        {
            if (videoAdErrorMsgListener != null)
            {
                videoAdErrorMsgListener(message);
            }
        }


        /// <summary>
        /// Used by SetCallback; drops the event when no unified listener is set.
        /// </summary>
        protected static void SetCallbackForBlockid(string msg, string blockid)
        {
            if (videoAdListener != null)
            {
                videoAdListener(msg, blockid);
            }
        }


    }
}
