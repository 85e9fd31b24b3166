/*
 * Flashes _target over and over. After _interval seconds it activates the target, fades its Image
 * alpha up and then back down over 0.1 seconds each, deactivates it, and then builds the same
 * sequence again. The loop runs only while this component is enabled: OnEnable hides the target
 * and starts the loop, and OnDisable kills it. With _interval set to 2, one cycle takes 2.2
 * seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Animation
{
    /// <summary>
    /// 一定間隔でTargetの表示情報をフェードでActiveにする
    /// </summary>
    public class UIActivateInterval: MonoBehaviour
    {
        [SerializeField]
        private GameObject _target;
        [SerializeField]
        private float _interval;
        private Sequence _sequence;

        void OnEnable()
        {
            _target.SetActive(false);
            
            SetTween();
            
        }

        /// <summary>
        /// OnEnable builds the cycle again when the object is enabled again.
        /// </summary>
        void OnDisable()
        {
            //Tweenを殺す
            if (_sequence != null)
            {
                _sequence.Kill();
                _sequence = null;
            }
        }

        void SetTween()
        {
            //Tweenを殺す
            if (_sequence != null)
            {
                _sequence.Kill();
                _sequence = null;
            }

            //一定間隔開けて行うクロージャ
            _sequence = DOTween.Sequence();
            _sequence.AppendInterval(_interval);
            _sequence.AppendCallback(() =>
            {
                _target.SetActive(true);
            });
            // _target must carry an Image, because the Image is looked up when the sequence is
            // built.
            _sequence.Append(_target.GetComponent<Image>().DOFade(1.0f,0.1f).From(0.0f));
            _sequence.Append(_target.GetComponent<Image>().DOFade(0.0f,0.1f).From(1.0f));
            _sequence.AppendCallback(() =>
            {
                _target.SetActive(false);
                // Rebuilding the sequence from its own final callback is what makes the flash
                // repeat. Each new cycle waits the current _interval value.
                SetTween();
            });
        }
    }
}
