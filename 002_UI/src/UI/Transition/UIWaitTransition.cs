/*
 * Waits _duration seconds, 0.15 by default, with input on this object's CanvasGroup blocked, and
 * then turns input back on. Type does not change what it does.
 */
using System.Collections;
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// 指定時間待機するトランジション
    /// </summary>
    public class UIWaitTransition : UIBothDirectionsTransition
    {
        #region Serialize Field

        /// <summary>
        /// 時間
        /// </summary>
        [SerializeField]
        private float _duration = 0.15f;

        #endregion


        #region Override
        /// <summary>
        /// 実行:指定時間待機する
        /// </summary>
        public override IEnumerator Execute()
        {
            var group = GetComponent<CanvasGroup>();
            group.interactable = false;

            // WaitForSeconds runs on scaled time, so the wait stretches or shrinks with
            // Time.timeScale.
            yield return new WaitForSeconds(_duration);
            group.interactable = true;
        }


        #endregion
    }
}
