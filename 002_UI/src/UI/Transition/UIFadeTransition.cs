/*
 * Fades the CanvasGroup on this object in or out depending on Type, with Open fading alpha from 0
 * to 1. Input is blocked during the fade and turned back on afterwards in both directions, so a
 * faded-out group still ends interactable. _duration defaults to 0.15 seconds and can be changed
 * with SetDuration before Execute runs.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// フェードトランジション
    /// </summary>
    public class UIFadeTransition : UIBothDirectionsTransition
    {
        #region Serialize Field

        /// <summary>
        /// Tween用Ease
        /// </summary>
        [SerializeField]
        private Ease _ease = Ease.InOutCubic;

        /// <summary>
        /// Tween への時間
        /// </summary>
        [SerializeField]
        private float _duration = 0.15f;

        #endregion

        #region Public
        /// <summary>
        /// 時間の設定
        /// </summary>
        public void SetDuration(float duration)
        {
            _duration = duration;
        }
        #endregion

        #region Override

        /// <summary>
        /// 実行
        /// </summary>
        public override IEnumerator Execute()
        {
            var group = GetComponent<CanvasGroup>();
            // Every type other than Open takes the fade-out branch.
            if (Type == UITransitionType.Open)
            {
                // Alpha is snapped to the start value first, so the fade always covers the full
                // range even if the group was already partly visible.
                group.alpha = 0;
                group.interactable = false;
                yield return group.DOFade(1, _duration).SetEase(_ease).WaitForCompletion();
                group.interactable = true;
            }
            else
            {
                group.alpha = 1;
                group.interactable = false;
                yield return group.DOFade(0, _duration).SetEase(_ease).WaitForCompletion();
                group.interactable = true;
            }
        }
        #endregion
    }
}
