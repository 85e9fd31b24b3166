/*
 * Gives game code a static entry point for interstitial ads and turns incoming string messages
 * into listener calls through two separate listener sets. The first set is typed delegates in
 * private fields, registered through Set...Listener and fed by the Set...Callback methods, which
 * pass the message on as block id or split it on "<&&>". The second set is the public Action
 * fields. SetCallback splits its message on a comma into state and block id, while the
 * SetLoadFail, SetShowFail, SetDidPresent and SetDidDismiss callbacks split on "<&&>" and also
 * pass a trailing callback-function field. The listener setters create the receiver lazily.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace AggregationAdsSDK
{
    /// <summary>
    /// Interstitial聚合广告 入口
    /// </summary>
    public class AggregationInterstitialAd : MonoBehaviour
    {
        /// <summary>
        /// 插屏广告 加载成功回调
        /// </summary>
        /// <param name="blockid"> 代码位ID  </param>
        public delegate void InterstitialAdLoadSuccessListener(string blockid);

        /// <summary>
        /// 插屏广告 加载失败回调
        /// </summary>
        /// <param name="blockid">代码位ID</param>
        /// <param name="errormsg"> 错误信息  </param>
        public delegate void InterstitialAdLoadFailedListener(string blockid, string errormsg);

        /// <summary>
        /// 插屏广告 展示成功回调
        /// </summary>
        /// <param name="blockid">代码位ID</param>
        public delegate void InterstitialAdShowSuccessListener(string blockid);

        /// <summary>
        /// 插屏广告 展示失败回调
        /// </summary>
        /// <param name="blockid">代码位ID</param>
        /// <param name="errormsg"> 错误信息  </param>
        public delegate void InterstitialAdShowFailedListener(string blockid, string errormsg);

        /// <summary>
        /// 插屏广告 点击回调
        /// </summary>
        /// <param name="blockid"> 代码位ID </param>
        public delegate void InterstitialAdDidClickedListener(string blockid);

        /// <summary>
        /// 插屏广告 关闭回调
        /// </summary>
        /// <param name="blockid">代码位ID</param>
        public delegate void InterstitialAdDidClosedListener(string blockid);



        /// <summary>
        /// Typed listener slots, one per event. Each setter replaces the stored delegate, and a
        /// null slot makes the matching callback do nothing.
        /// </summary>
        private static InterstitialAdLoadSuccessListener interstitialAdLoadSuccessListener;
        private static InterstitialAdLoadFailedListener interstitialAdLoadFailedListener;
        private static InterstitialAdShowSuccessListener interstitialAdShowSuccessListener;
        private static InterstitialAdShowFailedListener interstitialAdShowFailedListener;
        private static InterstitialAdDidClickedListener interstitialAdDidClickedListener;
        private static InterstitialAdDidClosedListener interstitialAdDidClosedListener;

        /// <summary>
        /// Public Action slots that callers may assign directly; only AdInterstitialListener has a
        /// setter here. Assigning a field with = drops any earlier subscriber, while += adds to it.
        /// </summary>
        public static Action<string, string> AdInterstitialListener;
        public static Action<string, string, string> InterstitialAdLoadFailListener;
        public static Action<string, string, string> InterstitialAdShowFailListener;
        public static Action<string, string> InterstitialAdDidPresentListener;
        public static Action<string, string> InterstitialAdDidDismissListener;

        private static AggregationInterstitialAd _instance;

        /// <summary>
        /// Logs Application.unityVersion. Unlike the listener setters, it does not call
        /// InitReceiver, so this call does not create the receiver object.
        /// </summary>
        public static void InitSDK(string appkey)
        {
                   
            string version = Application.unityVersion;
            
            Debug.Log("Version of the runtime: " + version);
                   
        }

        public static void SetDefaultLogPrint(bool isEnable)
        {

        }
        public static void SetDebug(bool isDebug)
        {
            
        }

        public static void SetWriteLogFile(bool isWriteLogFile)
        {
            
        }

        public static void ValidateIntergration()
        {
            InitReceiver();
            Debug.Log("AggregationInterstitialAd:ValidateIntergration");
        }


        public static void ShowCache(string blockid)
        {
        }

        public static void ShowCache(string blockid, Action<string, string> interstitialAdDidPresentListener,
            Action<string, string> interstitialAdDidDismissListener,
            Action<string, string, string> interstitialAdShowFailListener)
        {
        }

        public static void Preload(string blockid)
        {
        }

        public static void Preload(string blockid, Action<string, string, string> interstitialAdLoadFailListener)
        {
        }

        /// <summary>
        /// Returns false on every call, after making sure the receiver exists.
        /// </summary>
        public static bool IsAvailable(string blockid)
        {
            InitReceiver();
            Debug.Log("AggregationInterstitialAd:IsAvailable");
            return false;
        }

        /// <summary>
        /// SetLogLevel and SetGameVersion only ensure the receiver exists and log their names.
        /// </summary>
        public static void SetLogLevel(string logLevel)
        {
            InitReceiver();
            Debug.Log("AggregationInterstitialAd:SetLogLevel");
        }
        public static void SetGameVersion(string gameVersion)
        {
            InitReceiver();
            Debug.Log("AggregationInterstitialAd:SetGameVersion");
        }
        /// <summary>
        /// The receiver is created before the delegate is stored, so the callback methods have an
        /// object to arrive on once any listener is registered.
        /// </summary>
        public static void SetInterstitialAdLoadSuccessListener(InterstitialAdLoadSuccessListener listener)
        {
            InitReceiver();
            interstitialAdLoadSuccessListener = listener;
        }

        public static void SetInterstitialAdLoadFailedListener(InterstitialAdLoadFailedListener listener)
        {
            InitReceiver();
            interstitialAdLoadFailedListener = listener;
        }


        public static void SetInterstitialAdShowSuccessListener(InterstitialAdShowSuccessListener listener)
        {
            InitReceiver();
            interstitialAdShowSuccessListener = listener;
        }

        public static void SetInterstitialAdShowFailedListener(InterstitialAdShowFailedListener listener)
        {
            InitReceiver();
            interstitialAdShowFailedListener = listener;
        }

        public static void SetInterstitialAdDidClickedListener(InterstitialAdDidClickedListener listener)
        {
            InitReceiver();
            interstitialAdDidClickedListener = listener;
        }

        public static void SetInterstitialAdDidClosedListener(InterstitialAdDidClosedListener listener)
        {
            InitReceiver();
            interstitialAdDidClosedListener = listener;
        }

        /// <summary>
        /// Fills the public AdInterstitialListener slot, which is the one SetCallback reaches
        /// through SetInterstitialStateAndBlockid.
        /// </summary>
        public static void SetInterstitialListener(Action<string, string> listener)
        {
            InitReceiver();
            AdInterstitialListener = listener;
        }


        public static void InitReceiver()
        {
            // Unity's overloaded == treats a destroyed receiver as null, so in that case a new
            // persistent GameObject is created.
            if (_instance == null)
            {
                var receiverObject = new GameObject("AggregationInterstitialAd");
                DontDestroyOnLoad(receiverObject);
                _instance = receiverObject.AddComponent<AggregationInterstitialAd>();
            }
        }

        public void SetInterstitialAdLoadSuccessCallback(string message)
        {
            // Forwards the whole message unchanged as the block id.
            if (AggregationInterstitialAd.interstitialAdLoadSuccessListener != null)
            {
                AggregationInterstitialAd.interstitialAdLoadSuccessListener(message);
            }
        }

        public void SetInterstitialAdLoadFailedCallback(string message)
        {
            if (AggregationInterstitialAd.interstitialAdLoadFailedListener != null)
            {
                // For "b3<&&>no fill" the listener gets blockid "b3" and errormsg "no fill".
                // Without the separator jarray[1] throws IndexOutOfRangeException, and any parts
                // after the second are ignored.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockid = jarray[0];
                string errormsg = jarray[1];
                AggregationInterstitialAd.interstitialAdLoadFailedListener(blockid, errormsg);
            }
        }

        public void SetInterstitialAdShowSuccessCallback(string message)
        {
            if (AggregationInterstitialAd.interstitialAdShowSuccessListener != null)
            {
                AggregationInterstitialAd.interstitialAdShowSuccessListener(message);
            }
        }

        public void SetInterstitialAdShowFailedCallback(string message)
        {
            if (AggregationInterstitialAd.interstitialAdShowFailedListener != null)
            {
                // Uses the same two-field layout as the load-failed message.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockid = jarray[0];
                string errormsg = jarray[1];
                AggregationInterstitialAd.interstitialAdShowFailedListener(blockid, errormsg);
            }
        }

        public void SetInterstitialAdDidClickedCallback(string message)
        {
            // A single-field callback: the message passes through as the block id.
            if (AggregationInterstitialAd.interstitialAdDidClickedListener != null)
            {
                AggregationInterstitialAd.interstitialAdDidClickedListener(message);
            }
        }

        public void SetInterstitialAdDidClosedCallback(string message)
        {
            if (AggregationInterstitialAd.interstitialAdDidClosedListener != null)
            {
                AggregationInterstitialAd.interstitialAdDidClosedListener(message);
            }
        }


        public void SetCallback(string message)
        {
            // The split happens before any listener check, so a message without a comma throws
            // IndexOutOfRangeException even when AdInterstitialListener is null. "closed,b3"
            // yields state "closed" and block id "b3", and a third comma-separated part is
            // ignored.
            string[] array = message.Split(',');
            // 状态 和 blockid回调
            SetInterstitialStateAndBlockid(array[0], array[1]);
        }

        /// <summary>
        /// Protected static, so only this class and its subclasses can call it; it does nothing
        /// when AdInterstitialListener is null.
        /// </summary>
        protected static void SetInterstitialStateAndBlockid(string interstitialCallbackFunction, string blockid)
        {
            if (AdInterstitialListener != null)
            {
                AdInterstitialListener(interstitialCallbackFunction, blockid);
            }
        }

        public void SetLoadFailCallback(string message)
        {
            if (InterstitialAdLoadFailListener != null)
            {
                // Expects three fields in order: block id, error text, callback function.
                // "b3<&&>no fill<&&>onFail" gives ("b3", "no fill", "onFail"), and fewer than
                // three parts makes jarray[2] throw IndexOutOfRangeException.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockId = jarray[0];
                string errorString = jarray[1];
                string callbackFunction = jarray[2];
                InterstitialAdLoadFailListener(blockId, errorString, callbackFunction);
            }
        }

        public void SetShowFailCallback(string message)
        {
            if (InterstitialAdShowFailListener != null)
            {
                // Uses the same three-field layout as SetLoadFailCallback.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockId = jarray[0];
                string errorString = jarray[1];
                string callbackFunction = jarray[2];
                InterstitialAdShowFailListener(blockId, errorString, callbackFunction);
            }
        }

        public void SetDidPresentCallback(string message)
        {
            if (InterstitialAdDidPresentListener != null)
            {
                // Expects two fields, block id then callback function: "b3<&&>onShown" gives
                // ("b3", "onShown"). A missing separator makes jarray[1] throw.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockId = jarray[0];
                string callbackFunction = jarray[1];
                InterstitialAdDidPresentListener(blockId, callbackFunction);
            }
        }

        public void SetDidDismissCallback(string message)
        {
            if (InterstitialAdDidDismissListener != null)
            {
                // Uses the same two-field layout as SetDidPresentCallback.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockId = jarray[0];
                string callbackFunction = jarray[1];
                InterstitialAdDidDismissListener(blockId, callbackFunction);
            }
        }
    }
}
