/*
 * Plays the configured legacy Animation, stopping any other clip, and blocks input on this
 * object's CanvasGroup until the default clip's length has passed. The transition Type does not
 * change what it does.
 */
using System.Collections;
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// 登場する際のアニメーション制御
    /// </summary>
    public class UIAnimationTransition : UIBothDirectionsTransition
    {
        #region Serialize Field

        /// <summary>
        /// アニメーション
        /// </summary>
        [SerializeField]
        private UnityEngine.Animation _animation;
        #endregion
        #region Override

        /// <summary>
        /// 実行:登場するアニメーション
        /// </summary>
        public override IEnumerator Execute()
        {
            var group = GetComponent<CanvasGroup>();
            group.interactable = false;

            //アニメーション実行
            _animation.Play(PlayMode.StopAll);
            yield return new WaitForSeconds(_animation.clip.length);
            group.interactable = true;
        }

        #endregion
    }
}
