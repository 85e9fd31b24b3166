/*
 * Shares the localised text_twitter string together with the game's store page link through
 * ShareManager.
 */
using UnityEngine;

public static class ShareUtility {

    public static void ShareTwitter() {
        string text = TextStringHelper.Get("text_twitter");
        string url = "https://play.google.com/store/apps/details?id=com.zaldara.rime";
        Share.ShareManager.Share(text, url);
    }
}
