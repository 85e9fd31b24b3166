/*
 * Slides a RectTransform's anchored position from _from to _to over _duration with _ease, and
 * blocks input on this object's CanvasGroup until the tween completes. Only _from and _to set the
 * direction; Type does not change it.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// 指定の場所から指定の場所に移動するトランジション
    /// </summary>
    public class UIMoveTransition : UIBothDirectionsTransition
    {
        #region Serialize Field

        /// <summary>
        /// 対象
        /// </summary>
        [SerializeField]
        private RectTransform _target;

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

        /// <summary>
        /// 開始位置
        /// </summary>
        [SerializeField]
        private Vector2 _from = Vector2.zero;

        /// <summary>
        /// 終了位置
        /// </summary>
        [SerializeField]
        private Vector2 _to = Vector2.zero;


        #endregion

        #region Override

        /// <summary>
        /// 実行:指定の場所から指定の場所に移動させる
        /// </summary>
        public override IEnumerator Execute()
        {
            var group = GetComponent<CanvasGroup>();

            // When no target is assigned, the component's own RectTransform is used and stored in
            // the field, so the lookup happens only once.
            if (_target == null)
            {
                _target = GetComponent<RectTransform>();
            }

            group.interactable = false;
            // The target is snapped to _from first, so each Execute replays the whole slide no
            // matter where the target was left.
            _target.anchoredPosition = _from;
            yield return _target.DOAnchorPos(_to, _duration).SetEase(_ease).WaitForCompletion();
            group.interactable = true;
        }
        #endregion

    }
}
