/*
 * Backs the abstract Type property with a serialized field. A single transition component can
 * therefore be given any transition type in the inspector or switched at runtime with
 * SetUITransitionType, which matters for subclasses whose Execute reads Type.
 */
using UnityEngine;

namespace UI.Transition
{
    /// <summary>
    /// どちらの方角にも対応したTransition
    /// </summary>
    public abstract class UIBothDirectionsTransition : UITransition
    {
        #region Serialize Field

        /// <summary>
        /// 遷移の種類
        /// </summary>
        [SerializeField]
        private UITransitionType _type;

        #endregion

        #region Public Properties

        public override UITransitionType Type
        {
            get { return _type; }
        }

        #endregion

        #region Public

        /// <summary>
        /// 遷移タイプの設定
        /// </summary>
        public void SetUITransitionType(UITransitionType type)
        {
            _type = type;
        }
        #endregion
    }
}
