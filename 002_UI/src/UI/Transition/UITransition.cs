using System.Collections;
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// トランジション
    /// </summary>
    public abstract class UITransition : MonoBehaviour
    {
        #region Public Properties

        /// <summary>
        /// 種類
        /// </summary>
        public abstract UITransitionType Type { get; }

        #endregion

        #region Public

        /// <summary>
        /// 実行
        /// </summary>
        public abstract IEnumerator Execute();

        #endregion
    }
}
