/*
 * Adds a click listener to the required Button in Awake. Each click restarts the inherited move,
 * even while a previous move is still running.
 */
using DG.Tweening;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Animation.Fade
{
    /// <summary>
    /// ボタンを押したときにMoveを行う
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class UIMoveOnClick : UIMoveBase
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
