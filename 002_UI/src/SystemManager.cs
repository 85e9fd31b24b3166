/*
 * Sets up the app once from Initialize's coroutine and keeps itself across scene loads. Initialize
 * sets frame rate and loading priority, fixes the UI language, and loads the UIContainerManager
 * prefab as a child. It then starts the data and sound systems and applies the user's music and
 * sound-effect switches.
 */
using System.Collections;
using Garrotra.Logics;
using UnityEngine;
using GameDataEditor;
using Garrotra.Logics.Sounds;
using UI;
using App;

public class SystemManager : SingletonMonoBehaviour<SystemManager> {
    public SystemLanguage Language;

    public IEnumerator Initialize() {
        DontDestroyOnLoad(this);
        Application.backgroundLoadingPriority = ThreadPriority.High;

        // With vSync off, Unity uses targetFrameRate, so the game runs at up to 60 fps.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        // The language is set here regardless of device settings. TextStringHelper reads this
        // field for every lookup.
        this.Language = SystemLanguage.ChineseSimplified;
        Input.multiTouchEnabled = false;
        var request = Resources.LoadAsync<UIContainerManager>(PathMap.Resource_UIContainerManager);
        yield return request;
        // Because the manager is a child of this object, it survives scene loads along with it.
        Instantiate(request.asset as UIContainerManager, this.transform);

        GDEDataManager.Init("gde_data", false);

        SingletonMonoBehaviour<SoundManager>.I.Initialize();

        var user = DataHelper.GetUser();
        SingletonMonoBehaviour<SoundManager>.I.Bgm.Enable = user.EnableBgm;
        // SoundManager is initialised above before these switches are applied to it.
        SingletonMonoBehaviour<SoundManager>.I.Se.Enable = user.EnableSe;
    }
}
