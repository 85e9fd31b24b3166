// Stand-ins for the publisher's SDK classes that the game calls (ads, app rating, app state, webview,
// tracking, prefs): not the SDK's code. No ad network, store or webview exists here: each call prints
// what it would show; the rewarded video reports a completed view on the next frame.
using System;
using System.Collections;
using UnityEngine;
using com.norriria.gameworks;

public class GameAdManager : SingletonMono<GameAdManager>
{
    public void Init() => Debug.Log("GameAdManager: initialized");

    public void ShowVideo(Action onSuccess, Action onFail)
    {
        Debug.Log("GameAdManager: rewarded video shown");
        StartCoroutine(Complete(onSuccess));
    }

    private IEnumerator Complete(Action onSuccess)
    {
        yield return null;
        Debug.Log("GameAdManager: rewarded video watched to the end");
        onSuccess?.Invoke();
    }
}

namespace com.norriria.gameworks
{
    public class SingletonMono<T> : MonoBehaviour where T : SingletonMono<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }

    public class GWAppState : SingletonMono<GWAppState>
    {
        public void Initialize() { }

        /// <summary>The console never loses or regains focus, so there is nothing to report.</summary>
        public void BindEvent_OnGameIsFocused(Action action, string name) { }
    }

    public class GameworksTrackerMgr : SingletonMono<GameworksTrackerMgr>
    {
        public string GetChannelID() => Application.platform.ToString().ToLowerInvariant();
    }

    public static class GameConsts
    {
        public static string BUNDLE_ID = "com.zaldara.rime";

        public static void CheckJailBroken() { }
    }

    public static class GameworksSystem
    {
        public static void InitAllSystem() => Debug.Log("GameworksSystem: initialized");
    }

    public static class GameworksAppRate
    {
        public static void Init() { }

        public static void ShowRateApp() => Debug.Log("GameworksAppRate: please rate this app");
    }

    public static class XPlayerPrefs
    {
        public static void Init() { }

        public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);

        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);

        public static void Save() => PlayerPrefs.Save();
    }
}

namespace com.norriria.gameworks.webview
{
    public static class SimpleWebview
    {
        public static void ShowWebviewInformation(string bundleId, string channelId, RuntimePlatform platform, Action onClose)
        {
            Debug.Log($"SimpleWebview: information page for {bundleId} ({channelId}, {platform})");
            onClose?.Invoke();
        }
    }
}
