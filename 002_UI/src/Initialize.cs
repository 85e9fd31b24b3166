using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;


public class Initialize : MonoBehaviour {
    public static string LaunchSceneName;

    /// <summary>
    /// An empty LaunchSceneName means play began in System itself, so it goes on to Sprash.
    /// Otherwise it returns to the scene that redirected here once SystemManager is ready.
    /// </summary>
    IEnumerator Start() {

        bool launchBySystemScene = false;
        if(string.IsNullOrEmpty(LaunchSceneName))
        {
            LaunchSceneName = SceneManager.GetActiveScene().name;
            launchBySystemScene = true;
        }
        yield return SingletonMonoBehaviour<SystemManager>.I.Initialize();

        var launchScene = launchBySystemScene ? "Sprash" : LaunchSceneName;
        yield return SceneManager.LoadSceneAsync(launchScene, LoadSceneMode.Single);
    }
}
