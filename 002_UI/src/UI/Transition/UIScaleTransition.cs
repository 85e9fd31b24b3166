/*
 * Scales several RectTransforms at the same time. Each target's localScale is set to FromValue,
 * and its scale tween is joined into one sequence, so the transition lasts as long as the longest
 * Duration. Input on this object's CanvasGroup is blocked until the whole sequence finishes. With
 * durations of 0.2 and 0.5, Execute waits 0.5 seconds.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// 指定のScaleから指定のScaleに変化するトランジション
    /// </summary>
    public class UIScaleTransition : UIBothDirectionsTransition
    {
        #region Serialize Field
        /// <summary>
        /// 情報
        /// </summary>
        [SerializeField]
        private Info[] _infos;

        /// <summary>
        /// Describes the scale animation for one target. Ease defaults to Linear when it is not
        /// set.
        /// </summary>
        [System.Serializable]
        public class Info
        {
            /// <summary>
            /// 時間
            /// </summary>
            public float Duration;

            /// <summary>
            /// Ease
            /// </summary>
            public Ease Ease = Ease.Linear;

            /// <summary>
            /// 開始Scale
            /// </summary>
            public Vector3 FromValue;

            /// <summary>
            /// 終了Scale
            /// </summary>
            public Vector3 ToValue;

            /// <summary>
            /// 対象
            /// </summary>
            public RectTransform Target;
        }
        #endregion

        #region Override

        /// <summary>
        /// 実行:対象のScaleを同時に変化させる
        /// </summary>
        public override IEnumerator Execute()
        {
            var group = GetComponent<CanvasGroup>();
            var sequence = DOTween.Sequence();
            foreach (var info in _infos)
            {
                info.Target.localScale = info.FromValue;
                // Join starts each tween at the same time position as the tweens already added,
                // not after them.
                sequence.Join(info.Target.DOScale(info.ToValue, info.Duration).SetEase(info.Ease));
            }

            group.interactable = false;
            yield return sequence.WaitForCompletion();
            group.interactable = true;
        }
        #endregion

    }
}
