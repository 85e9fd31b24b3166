/*
 * Gives game code one static entry point for banner ads and turns incoming string messages into
 * typed listener calls. Each public static method first calls InitReceiver, which creates a single
 * persistent GameObject named "AggregationBannerAd" holding this component. Listeners registered
 * through the Set...Listener methods live in static fields shared process-wide. The Set...Callback
 * instance methods take one string and either pass it on as the block id or split it on "<&&>"
 * into block id and error text before calling the matching listener. ShowAd, Preload and CloseAd
 * only log their name.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace AggregationAdsSDK
{
    /// <summary>
    /// Banner聚合广告 入口
    /// </summary>
    public class AggregationBannerAd : MonoBehaviour
    {
        /// <summary>
        /// 原生广告Banner加载成功回调
        /// </summary>
        /// <param name="blockid"></param>
        public delegate void BannerAdLoadSuccessListener(string blockid);

        /// <summary>
        /// 原生广告Banner加载失败回调
        /// </summary>
        /// <param name="blockid"></param>
        /// <param name="errormsg"></param>
        public delegate void BannerAdLoadFailListener(string blockid, string errormsg);

        /// <summary>
        /// 原生广告Banner展示成功回调
        /// </summary>
        /// <param name="blockid"></param>
        public delegate void BannerAdDidPresentListener(string blockid);

        /// <summary>
        /// 原生广告Banner展示失败回调
        /// </summary>
        /// <param name="blockid"></param>
        /// <param name="errormsg"></param>
        public delegate void BannerAdShowFailListener(string blockid, string errormsg);

        /// <summary>
        /// 原生广告Banner自动刷新成功回调
        /// </summary>
        /// <param name="blockid"></param>
        public delegate void BannerAdAutoRefreshSuccessListener(string blockid);

        /// <summary>
        /// 原生广告Banner自动刷新失败回调
        /// </summary>
        /// <param name="blockid"></param>
        /// <param name="errormsg"></param>
        public delegate void BannerAdAutoRefreshFailedListener(string blockid, string errormsg);

        /// <summary>
        /// 原生广告Banner点击回调
        /// </summary>
        /// <param name="blockid"></param>
        public delegate void BannerAdDidClickedListener(string blockid);

        /// <summary>
        /// 原生广告Banner用户关闭回调
        /// </summary>
        /// <param name="blockid"></param>
        public delegate void BannerAdDidDismissListener(string blockid);


        /// <summary>
        /// One slot per banner event, and a null slot makes the matching callback do nothing. Each
        /// Set...Listener call replaces the stored delegate rather than adding to it, so only the
        /// latest registration for an event is called.
        /// </summary>
        private static BannerAdLoadSuccessListener bannerAdLoadSuccessListener;
        private static BannerAdLoadFailListener bannerAdLoadFailListener;
        private static BannerAdDidPresentListener bannerAdDidPresentListener;
        private static BannerAdShowFailListener bannerAdShowFailListener;
        private static BannerAdAutoRefreshSuccessListener bannerAdAutoRefreshSuccessListener;
        private static BannerAdAutoRefreshFailedListener bannerAdAutoRefreshFailedListener;
        private static BannerAdDidClickedListener bannerAdDidClickedListener;
        private static BannerAdDidDismissListener bannerAdDidDismissListener;

        /// <summary>
        /// The single receiver component. It is static, so all callers share it, and InitReceiver
        /// creates it at most once while it stays alive.
        /// </summary>
        private static AggregationBannerAd _instance;

        public static void InitSDK(string appkey,string[] blockids)
        {
            // Every entry creates the receiver on demand, so no call has to come before the
            // others.
            InitReceiver();
            Debug.Log("AggregationBannerAd:InitSDK");
        }

        public static void ShowAd(string blockid)
        {
            InitReceiver();
            Debug.Log("AggregationBannerAd:ShowAd");
        }
        /// <summary>
        /// Returns false for any blockid, after making sure the receiver exists.
        /// </summary>
        public static bool IsAvailable(string blockid)
        {
            InitReceiver();
            Debug.Log("AggregationBannerAd:IsAvailable");
            return false;
        }
        public static void Preload(string blockid, string[] location)
        {
            InitReceiver();
            Debug.Log("AggregationBannerAd:Preload");
        }
        public static void CloseAd(string blockid)
        {
            InitReceiver();
            Debug.Log("AggregationBannerAd:CloseAd");
        }
        /// <summary>
        /// Returns an empty string on every call.
        /// </summary>
        public static string GetCurrentSDKVersion()
        {
            InitReceiver();
            Debug.Log("AggregationBannerAd:GetCurrentSDKVersion");
            return "";
        }
        public static void ValidateIntergration()
        {
            InitReceiver();
            Debug.Log("AggregationBannerAd:ValidateIntergration");
        }

        /// <summary>
        /// Like SetDefaultLogPrint and SetWriteLogFile below, this only ensures the receiver
        /// exists; the flag is not stored.
        /// </summary>
        public static void SetDebug(bool isDebug)
        {
            InitReceiver();
            
        }

        public static void SetDefaultLogPrint(bool isEnable)
        {
            InitReceiver();
            
        }
        public static void SetWriteLogFile(bool isWriteLogFile)
        {
            InitReceiver();
            
        }

        public static void SetLogLevel(string logLevel)
        {
            InitReceiver();
            Debug.Log("AggregationBannerAd:SetLogLevel");
        }

        /// <summary>
        /// The receiver is created before the delegate is stored, so a callback has an object to
        /// arrive on once a listener is registered; passing null clears the slot.
        /// </summary>
        public static void SetBannerAdLoadSuccessListener(BannerAdLoadSuccessListener listener)
        {
            InitReceiver();
            bannerAdLoadSuccessListener = listener;
        }

        public static void SetBannerAdLoadFailListener(BannerAdLoadFailListener listener)
        {
            InitReceiver();
            bannerAdLoadFailListener = listener;
        }

        public static void SetBannerAdDidPresentListener(BannerAdDidPresentListener listener)
        {
            InitReceiver();
            bannerAdDidPresentListener = listener;
        }

        public static void SetBannerAdShowFailedListener(BannerAdShowFailListener listener)
        {
            InitReceiver();
            bannerAdShowFailListener = listener;
        }

        public static void SetBannerAdAutoRefreshSuccessListener(BannerAdAutoRefreshSuccessListener listener)
        {
            InitReceiver();
            bannerAdAutoRefreshSuccessListener = listener;
        }

        public static void SetBannerAdAutoRefreshFailedListener(BannerAdAutoRefreshFailedListener listener)
        {
            InitReceiver();
            bannerAdAutoRefreshFailedListener = listener;
        }

        public static void SetBannerAdDidClickedListener(BannerAdDidClickedListener listener)
        {
            InitReceiver();
            bannerAdDidClickedListener = listener;
        }

        public static void SetBannerAdDidDismissListener(BannerAdDidDismissListener listener)
        {
            InitReceiver();
            bannerAdDidDismissListener = listener;
        }

        public static void InitReceiver()
        {
            // Unity overloads == for UnityEngine objects, so a receiver that has been destroyed
            // compares equal to null and a fresh GameObject is made.
            if (_instance == null)
            {
                var receiverObject = new GameObject("AggregationBannerAd");
                // DontDestroyOnLoad keeps the receiver alive across scene loads, so registered
                // listeners keep getting callbacks after a scene change.
                DontDestroyOnLoad(receiverObject);
                // A MonoBehaviour is attached to a GameObject with AddComponent rather than built
                // with new, and the returned component becomes the shared instance.
                _instance = receiverObject.AddComponent<AggregationBannerAd>();
            }
        }

        /// <summary>
        /// Passes the whole message through unchanged as the block id; a null or empty message
        /// reaches the listener as it is.
        /// </summary>
        public void SetBannerAdLoadSuccessCallback(string message)
        {
            if (AggregationBannerAd.bannerAdLoadSuccessListener != null)
            {
                AggregationBannerAd.bannerAdLoadSuccessListener(message);
            }
        }

        public void SetBannerAdLoadFailCallback(string message)
        {
            // The message is split only when a listener is set, so a malformed message is ignored
            // while the slot is empty.
            if (AggregationBannerAd.bannerAdLoadFailListener != null)
            {
                // Every character of the pattern is literal in .NET regex, so "b7<&&>timeout"
                // splits into ["b7", "timeout"]. With no separator the array has one element and
                // jarray[1] throws IndexOutOfRangeException. Extra separators leave later parts
                // unread: "b7<&&>x<&&>y" sends errormsg "x".
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockid = jarray[0];
                string errormsg = jarray[1];
                AggregationBannerAd.bannerAdLoadFailListener(blockid, errormsg);
            }
        }

        public void SetBannerAdDidPresentCallback(string message)
        {
            if (AggregationBannerAd.bannerAdDidPresentListener != null)
            {
                AggregationBannerAd.bannerAdDidPresentListener(message);
            }
        }

        public void SetBannerAdShowFailCallback(string message)
        {
            if (AggregationBannerAd.bannerAdShowFailListener != null)
            {
                // Uses the same two-field layout as the load-fail message.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockid = jarray[0];
                string errormsg = jarray[1];
                AggregationBannerAd.bannerAdShowFailListener(blockid, errormsg);
            }
        }

        public void SetBannerAdAutoRefreshSuccessCallback(string message)
        {
            if (AggregationBannerAd.bannerAdAutoRefreshSuccessListener != null)
            {
                AggregationBannerAd.bannerAdAutoRefreshSuccessListener(message);
            }
        }

        public void SetBannerAdAutoRefreshFailedCallback(string message)
        {
            if (AggregationBannerAd.bannerAdAutoRefreshFailedListener != null)
            {
                // Parses the same way as the load-fail case, with the error text in the second
                // field.
                string[] jarray = Regex.Split(message, "<&&>", RegexOptions.IgnoreCase);
                string blockid = jarray[0];
                string errormsg = jarray[1];
                AggregationBannerAd.bannerAdAutoRefreshFailedListener(blockid, errormsg);
            }
        }

        public void SetBannerAdDidClickedCallback(string message)
        {
            // A single-field callback: the message passes straight through as the block id.
            if (AggregationBannerAd.bannerAdDidClickedListener != null)
            {
                AggregationBannerAd.bannerAdDidClickedListener(message);
            }
        }

        public void SetBannerAdDidDismissCallback(string message)
        {
            if (AggregationBannerAd.bannerAdDidDismissListener != null)
            {
                AggregationBannerAd.bannerAdDidDismissListener(message);
            }
        }
    }
}
