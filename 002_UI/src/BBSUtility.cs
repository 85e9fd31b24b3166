/*
 * Opens the game's forum page with the platform's URL handler.
 */
using UnityEngine;

public static class BBSUtility {

    public static void OpenBBS() {
        Application.OpenURL("http://forum.example/forums/bbs/rime/");
    }
}
