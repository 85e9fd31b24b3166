/*
 * Moves this RectTransform between two anchored positions on a bool event with DOTween. True goes
 * to the active position and false to the inactive one, each over 0.1 seconds. The default key is
 * the GameObject name plus "Move".
 */
using DG.Tweening;
using UnityEngine;

namespace Garrotra.EasyEvent.Receiver
{
    /// <summary>
    /// Receive event received to "This.Object.Name + Move".
    /// </summary>
    public class UIMoveReceiver : EventReceiver<bool>
    {
        [SerializeField] private Vector2 _inActivePosition = Vector2.zero;
        [SerializeField] private Vector2 _activePosition = Vector2.zero;

        private RectTransform _target;
        private Tween _tween;

        protected override void OnAwake()
        {
            // This cast throws InvalidCastException if this transform is not a RectTransform.
            this._target = (RectTransform)base.transform;
        }

        protected override void OnExecute(bool arg)
        {
            // Killing the running tween first makes the newest event win, so quick toggles never
            // leave two tweens moving the same position.
            if (this._tween != null)
            {
                this._tween.Kill();
                this._tween = null;
            }

            if (this._target != null)
            {
                this._tween = this._target.DOAnchorPos(arg ? this._activePosition : this._inActivePosition, 0.1f);
            }
        }

        protected override void OnDispose()
        {
            // Stops a tween that is still running when the receiver is destroyed, so it no longer
            // moves this RectTransform.
            if (this._tween != null && this._tween.IsActive())
            {
                this._tween.Kill();
                this._tween = null;
            }
        }

        protected override string GenerateKey() => base.gameObject.name + "Move";
    }
}
