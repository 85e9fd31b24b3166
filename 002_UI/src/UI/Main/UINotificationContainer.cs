/*
 * Notification popup whose SetMessage shows the text and keeps a copy in CurrentMessage, so
 * callers can read what is currently shown.
 */
using TMPro;
using UnityEngine;

namespace UI.Main
{
    public class UINotificationContainer : UIContainer
    {
        public string CurrentMessage { get; private set; }

        [SerializeField]
        private TextMeshProUGUI _text = null;

        public void SetMessage(string message)
        {
            CurrentMessage = message;
            _text.text = message;
        }
    }
}
