/*
 * Base for scene controllers. If the game has not yet passed through the System scene, it records
 * this scene's name and redirects to System; otherwise it calls OnAwake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour {

    private void Awake() {
        if(string.IsNullOrEmpty(Initialize.LaunchSceneName))
        {
            Initialize.LaunchSceneName = gameObject.scene.name;
            // Initialize.Start loads the recorded scene again once SystemManager is ready. The
            // return keeps OnAwake from running on this first, abandoned visit.
            SceneManager.LoadScene("System", LoadSceneMode.Single);
            return;
        }
        OnAwake();
    }

    protected virtual void OnAwake() { }
    

}
