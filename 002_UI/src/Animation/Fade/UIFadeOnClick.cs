/*
 * Each click on the required Button restarts the inherited fade. The listener is attached once, in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Animation.Fade
{
    /// <summary>
    /// ボタンを押したときにFeadを行う
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class UIFadeOnClick : UIFadeBase
    {
        private void Awake()
        {
            var target = this.GetComponent<Button>();
            target.onClick.AddListener(() =>
            {
                this.Play();
            });
        }
    }
}
