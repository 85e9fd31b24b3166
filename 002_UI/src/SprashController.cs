/*
 * Shows the splash container until it has opened, then closes it, waits for it to finalize and
 * loads the Title scene.
 */
using System;
using System.Collections;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UI.Title;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using Main;
using System.Linq;

public class SprashController : SceneController {

    IEnumerator Start() {
        // The scene is not loaded until the splash has fully finalized.
        var ui = SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UISprashContainer, UIDepth.Main, InsertType.Default);
        yield return ui.WaitOpened();

        ui.Close();
        yield return ui.WaitFinalized();

        SceneManager.LoadScene("Title", LoadSceneMode.Single);
    }
}
