/*
 * Opens the publisher's web page through Review. The other methods build a message string and a
 * store address locally and return nothing.
 */
using System;
using UnityEngine;

public static class ReviewUtility {

    public static void Review() {
        Application.OpenURL("http://www.publisher.example/");
    }

    public static void ReviewRequest() {
        {
            string message = TextStringHelper.Get("review_title") + TextStringHelper.Get("text_true") +
                             TextStringHelper.Get("text_true1") + TextStringHelper.Get("text_true3");
        }
    }

    private static void ReviewAndroid() {
        Uri address = new Uri("market://details?id=com.zaldara.rime");
    }
}
