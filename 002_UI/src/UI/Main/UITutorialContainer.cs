/*
 * Tutorial popup that fills its text from the "tutorial" entry of TextStringHelper and closes when
 * its button is pressed.
 */
using ScreenGame;
using Garrotra.Logics.Sounds;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace UI.Main
{
    public class UITutorialContainer : UIContainer
    {
        [SerializeField]
        private Button _closeButton = null;
        [SerializeField]
        private TextMeshProUGUI _text = null;

        protected override void OnStart()
        {
            // The close listener is added in OnStart, so the button does nothing before the
            // container starts.
            _closeButton.onClick.AddListener(OnCloseButton);
            _text.text = TextStringHelper.Get("tutorial");
        }

        private void OnCloseButton()
        {
            Close();
        }
    }
}
