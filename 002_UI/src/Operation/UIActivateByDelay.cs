/*
 * Hides its object on Start and shows it again after _delay seconds, using a DOTween delayed call.
 */
using DG.Tweening;
using UnityEngine;

namespace Operation
{
    public class UIActivateByDelay : MonoBehaviour
    {
        [SerializeField] private float _delay;
        private Tween _tween;
        private void Start()
        {
            gameObject.SetActive(false);
            _tween = DOVirtual.DelayedCall(_delay, () => {
                // The reference is cleared once the call fires, so OnDestroy only kills a tween
                // that is still pending.
                _tween = null;
                gameObject.SetActive(true);
            });
        }

        private void OnDestroy()
        {
            if (_tween != null)
            {
                _tween.Kill();
            }
        }
    }
}
