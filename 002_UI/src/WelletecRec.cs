/*
 * A persistent singleton that starts the app's support services. Awake keeps only the instance
 * that Instance resolves to and destroys others. The survivor starts the services, binds a refocus
 * handler and starts the launch counter. TryRateStars counts launches only when the network is
 * reachable, shows the info webview on each counted launch, asks for a rating on launches 4 to 7,
 * and caps the stored count at 100. OnGameRefocused counts refocus events and sets its flag once,
 * on the second one, outside the editor.
 */
using System.Collections;
using System.Collections.Generic;
using com.norriria.gameworks;
using com.norriria.gameworks.webview;
using Newtonsoft.Json;
using com.taptap.sdk;
using UnityEngine;
using UnityEngine.Events;

public class WelletecRec : MonoBehaviour {
    private static WelletecRec _rec;
    public static WelletecRec Instance
    {
        get
        {
            // The instance is found lazily by FindObjectOfType. If none exists, an error is logged
            // and null is returned.
            if (_rec == null)
            {
                _rec = (WelletecRec)UnityEngine.Object.FindObjectOfType(typeof(WelletecRec));

                if (_rec == null)
                {
                    Debug.LogError(typeof(WelletecRec) + "is nothing");
                }
            }

            return _rec;
        }
    }

    void Awake()
    {
        // Any WelletecRec that is not the cached Instance destroys its whole GameObject, so only
        // one survives scene loads.
        if (this != Instance)
        {
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);
        GameworksSystem.InitAllSystem();
        XPlayerPrefs.Init();

        GameworksAppRate.Init();
        StartCoroutine(TryRateStars());

        SingletonMono<GWAppState>.Instance.Initialize();
        SingletonMono<GWAppState>.Instance.BindEvent_OnGameIsFocused(OnGameRefocused, "WelletecRec->OnGameRefocused");
        GameConsts.CheckJailBroken();
        
        SingletonMono<GameAdManager>.Instance.Init();
        
        // Inside this class, TapTap means the nested WelletecRec.TapTap, not the top-level class
        // of the same name.
        TapTapSDK.Instance.SetCallback(new TapTap());
        TapTapSDK.Instance.InitSDK();
        
       
    }
    
    private static int app_start_times;

    // 每次启动2秒后统计启动次数，达到规定次数时弹出评分请求
    IEnumerator TryRateStars()
    {
        // When the network is unreachable, the launch is not counted and nothing else in this
        // coroutine runs.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            yield return new WaitForSeconds(2);

            app_start_times = XPlayerPrefs.GetInt("APPSTART_TIMES", 0); // 初始值为0

            app_start_times++;

            ShowWelletecAd();

            // For example, a stored 3 becomes 4 and shows the prompt, while a stored 7 becomes 8
            // and shows nothing.
            if (app_start_times >= 4 && app_start_times < 8)
            {
                GameworksAppRate.ShowRateApp();
            }


            // The stored count never exceeds 100. From then on each launch reads 100, raises it to
            // 101 and saves 100 again.
            if (app_start_times > 100)
            {
                app_start_times = 100;
            }

            XPlayerPrefs.SetInt("APPSTART_TIMES", app_start_times);
            XPlayerPrefs.Save();
            
            Debug.Log("app start times" + app_start_times);
        }
    }

    public static void ShowWelletecAd()
    {
        SimpleWebview.ShowWebviewInformation(GameConsts.BUNDLE_ID,
            SingletonMono<GameworksTrackerMgr>.Instance.GetChannelID(), Application.platform, () => { });
    }
    

    void OnGameRefocused()
    {
        count ++;
        // The first refocus only sets count to 1. The second logs and sets isShownAd, and every
        // later refocus is ignored.
        if (!isShownAd && count >= 2 && !Application.isEditor)
        {
          
            Debug.Log("OnGameRefocused");
            isShownAd = true;
        }
    }
    bool isShownAd = false;
    private int count = 0;

  
    

    public class TapTap: TapTapCallback
    {
        public override void OnForumAppear()
        {
            Debug.Log("OnForumAppear");
        }
        
        public override void OnForumDisappear() 
        { 
            Debug.Log("OnForumDisappear");
        }
    } 
}
