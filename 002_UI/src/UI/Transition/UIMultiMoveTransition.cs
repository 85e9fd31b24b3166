/*
 * Moves several RectTransforms one after another. Every target is first placed at its From. Then
 * each entry tweens to its To and, if its Delay is non-zero, waits that many seconds before the
 * next entry begins. Input on this object's CanvasGroup is blocked for the whole run. With
 * durations of 0.2 and 0.3 and a delay of 0.1 on the first entry, the transition lasts 0.6
 * seconds.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// 指定の場所から指定の場所に行う移動のトランジションを複数連続して実行するトランジション
    /// </summary>
    public class UIMultiMoveTransition : UIBothDirectionsTransition
    {
        /// <summary>
        /// 移動情報
        /// </summary>
        [System.Serializable]
        public struct MoveInfo
        {
            /// <summary>
            /// 対象
            /// </summary>
            public RectTransform Target;

            /// <summary>
            /// 開始座標
            /// </summary>
            public Vector3 From;
            /// <summary>
            /// 終了座標
            /// </summary>
            public Vector3 To;

            /// <summary>
            /// 次の移動に開始までの時間
            /// </summary>
            public float Delay;

            /// <summary>
            /// 移動時間
            /// </summary>
            public float Duration;
            /// <summary>
            /// The easing used for this entry's tween.
            /// </summary>
            public Ease Ease;

        }
        /// <summary>
        /// 移動情報
        /// </summary>
        [SerializeField]
        private MoveInfo[] _moveInfos;

        /// <summary>
        /// 実行
        /// </summary>
        public override IEnumerator Execute()
        {
            var group = GetComponent<CanvasGroup>();

            group.interactable = false;
            // All targets are placed first, so later entries do not sit at their old positions
            // while earlier entries are moving.
            foreach (var info in _moveInfos)
            {
                // MoveInfo is a struct, so info is a copy. Target is a reference, though, so the
                // position change reaches the real object. The z of From is dropped when it
                // converts to Vector2.
                info.Target.anchoredPosition = info.From;
            }

            foreach (var info in _moveInfos)
            {
                yield return info.Target.DOAnchorPos(info.To, info.Duration).SetEase(info.Ease).WaitForCompletion();

                if (info.Delay != 0)
                {
                    yield return new WaitForSeconds(info.Delay);
                }
            }

            group.interactable = true;
        }
    }
}
