/*
 * Drives each ad, consent and forum SDK wrapper through the messages its native side would send,
 * then checks that the listeners registered by the game received them decoded and in order. Every
 * test registers its listeners first and then calls Send, which finds the wrapper's receiver by
 * its scene name, so that receiver must exist and be active before its messages arrive. The
 * payloads traced here join fields with "<&&>", while the plain SetCallback messages carry a
 * comma-separated state and id. Each test collects calls into one list, so the assertion checks
 * their order as well as their content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AggregationAdsSDK;
using com.taptap.sdk;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The native SDKs deliver their messages to an instance method of the object found by its
    /// name (UnitySendMessage); Send does the same on the stand-in engine.
    /// </summary>
    public class SdkTests
    {
        private static void Send(string objectName, string method, string message)
        {
            // Single throws when no active object, or more than one, carries the name, so a
            // duplicate receiver fails the test instead of one being picked.
            var receiver = Engine.AllSceneObjects().Single(go => go.name == objectName && go.activeInHierarchy);
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            // Every MonoBehaviour on the receiver is scanned, and an overload taking one string
            // wins over a parameterless method of the same name; First throws if no component has
            // either.
            var target = receiver.components.OfType<MonoBehaviour>()
                .Select(c => (c, m: c.GetType().GetMethod(method, flags, null, new[] { typeof(string) }, null) ?? c.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null)))
                .First(p => p.m != null);
            // A parameterless target is called with no arguments and the message is dropped;
            // otherwise the message, which may be null as in the forum test, is the single
            // argument.
            target.m.Invoke(target.c, target.m.GetParameters().Length == 0 ? null : new object[] { message });
        }

        [Fact]
        public void VideoAdMessagesReachTheirListeners()
        {
            var calls = new List<string>();
            AggregationVideoAd.SetVideoAdShowFailedListener((id, error) => calls.Add($"failed {id} {error}"));
            AggregationVideoAd.SetVideoAdIsRewardListener((id, reward) => calls.Add($"reward {id} {reward}"));
            AggregationVideoAd.SetVideoAdDidClosedListener(id => calls.Add($"closed {id}"));
            AggregationVideoAd.SetVideoAdListener((msg, id) => calls.Add($"state {msg} {id}"));
            // The payload is split on the separator into the ad id "b1" and the error text
            // "timeout".
            Send("AggregationVideoAd", "SetVideoAdShowFailedCallback", "b1<&&>timeout");
            // Only "NO" gives a false reward; "maybe" on the next line still reaches the listener
            // as True.
            Send("AggregationVideoAd", "SetVideoAdIsRewardCallback", "b1<&&>NO");
            Send("AggregationVideoAd", "SetVideoAdIsRewardCallback", "b1<&&>maybe");
            Send("AggregationVideoAd", "SetVideoAdDidClosedCallback", "b1");
            // The state comes first and the id after the comma: "loaded,b2" becomes msg "loaded",
            // id "b2".
            Send("AggregationVideoAd", "SetCallback", "loaded,b2");
            Assert.Equal(new[] { "failed b1 timeout", "reward b1 False", "reward b1 True", "closed b1", "state loaded b2" }, calls);
        }

        [Fact]
        public void BannerAdMessagesReachTheirListeners()
        {
            var calls = new List<string>();
            AggregationBannerAd.SetBannerAdLoadFailListener((id, error) => calls.Add($"load failed {id} {error}"));
            AggregationBannerAd.SetBannerAdDidPresentListener(id => calls.Add($"present {id}"));
            Send("AggregationBannerAd", "SetBannerAdLoadFailCallback", "b1<&&>no fill");
            Send("AggregationBannerAd", "SetBannerAdDidPresentCallback", "b1");
            Assert.Equal(new[] { "load failed b1 no fill", "present b1" }, calls);
        }

        [Fact]
        public void InterstitialAdMessagesReachTheirListeners()
        {
            var calls = new List<string>();
            AggregationInterstitialAd.SetInterstitialAdShowFailedListener((id, error) => calls.Add($"show failed {id} {error}"));
            AggregationInterstitialAd.SetInterstitialListener((state, id) => calls.Add($"state {state} {id}"));
            // These two listeners are assigned as fields rather than through setters, and each
            // also receives the callback name as a last field.
            AggregationInterstitialAd.InterstitialAdLoadFailListener = (id, error, callback) => calls.Add($"load fail {id} {error} {callback}");
            AggregationInterstitialAd.InterstitialAdDidPresentListener = (id, callback) => calls.Add($"present {id} {callback}");
            Send("AggregationInterstitialAd", "SetInterstitialAdShowFailedCallback", "i1<&&>expired");
            Send("AggregationInterstitialAd", "SetCallback", "closed,i1");
            // Three fields: "i1<&&>no fill<&&>onLoad" gives id "i1", error "no fill" and callback
            // "onLoad".
            Send("AggregationInterstitialAd", "SetLoadFailCallback", "i1<&&>no fill<&&>onLoad");
            Send("AggregationInterstitialAd", "SetDidPresentCallback", "i1<&&>onShow");
            Assert.Equal(new[] { "show failed i1 expired", "state closed i1", "load fail i1 no fill onLoad", "present i1 onShow" }, calls);
        }

        [Fact]
        public void ConsentMessageIsFalseOnlyForZero()
        {
            var calls = new List<bool>();
            AdsBasicFrameworkManager.SetConsentSetListener(calls.Add);
            // "0" decodes to false and "1" to true, in the order sent.
            Send("AdsBasicFrameworkManager", "SetConsentSetListenerCallback", "0");
            Send("AdsBasicFrameworkManager", "SetConsentSetListenerCallback", "1");
            Assert.Equal(new[] { false, true }, calls);
        }

        [Fact]
        public void NativeAndSplashAdsCreateTheirReceivers()
        {
            // No receiver is set up beforehand; the assertions show that initialisation itself
            // adds exactly one object named after the class and carrying that component, and
            // Assert.Single would also fail on a second copy.
            AggregationNativeAd.InitSDK("key", new[] { "n1" });
            AggregationSplashAd.initAndShowAd("key", "s1");
            Assert.Single(Engine.AllSceneObjects(), go => go.name == "AggregationNativeAd" && go.GetComponent<AggregationNativeAd>() != null);
            Assert.Single(Engine.AllSceneObjects(), go => go.name == "AggregationSplashAd" && go.GetComponent<AggregationSplashAd>() != null);
        }

        [Fact]
        public void TapTapForumEventsReachTheCallback()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // The callback reports forum events by writing to the console, so standard output is
            // captured here.
            Console.SetOut(output);
            try
            {
                TapTapSDK.Instance.SetCallback(new WelletecRec.TapTap());
                TapTapSDK.Instance.InitSDK();
                Send("TapTapUnity", "OnForumAppear", null);
                Send("TapTapUnity", "OnForumDisappear", null);
            }
            finally
            {
                // It is restored in finally so that a failing Send does not leave later tests
                // writing into this buffer.
                Console.SetOut(console);
            }
            // Carriage returns are stripped so the expected text holds whatever line ending the
            // platform writes.
            Assert.Equal("OnForumAppear\nOnForumDisappear\n", output.ToString().Replace("\r", ""));
        }
    }
}
