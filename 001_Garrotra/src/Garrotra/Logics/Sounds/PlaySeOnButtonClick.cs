/*
 * Plays the configured sound effect on each click of the required Button, through PlaySeBase.Play
 * and its busy check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Garrotra.Logics.Sounds
{
    [RequireComponent(typeof(Button))]
    public class PlaySeOnButtonClick : PlaySeBase
    {
        
        Button _button;

        void Awake()
        {
            _button = GetComponent<Button>();
            _button.onClick.AddListener(OnButton);
        }

        void OnButton()
        {
            Play();
        }
		
        
    }
}
