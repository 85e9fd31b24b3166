/*
 * Makes the Button on this object hide the screen manager's notification on every click.
 */
using ScreenGame;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class HideNotificationOnClick : MonoBehaviour
{
    private void Awake() {
        GetComponent<Button>().onClick.AddListener(() => { SingletonMonoBehaviour<UIScreenManager>.I.HideNotification(); });
    }
}
