/*
 * Fades the alpha of the Graphic on this object from _from to _to each time Play is called, can
 * fade back to _from afterwards, and schedules a sound effect with it. Subclasses decide when Play
 * is called. Each Play kills the previous sequence and resets alpha to _from, so repeated triggers
 * restart the fade instead of stacking. _tween holds the running sequence and is cleared on
 * completion or in OnDisable, so a non-null value means a fade is still live.
 */
using DG.Tweening;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Animation.Fade
{
    /// <summary>
    /// Fade情報描画に必要な基本情報をまとめたクラス
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public abstract class UIFadeBase : MonoBehaviour
    {
        [SerializeField]
        private float _from; //始まり
        [SerializeField]
        private float _to; //終わり
        [SerializeField]
        private float _duration; //移動する時間（秒）
        [SerializeField]
        private float _delay; //動くまでのディレイ（秒）
        [SerializeField]
        private bool _useReverse; //反対方向に移動する
        [SerializeField]
        private float _reverseDuration; //反対方向に移動する時間（秒）
        [SerializeField]
        private float _reverseDelay; //反対方向に移動するまでのディレイ（秒）
        [SerializeField]
        private Ease _ease = Ease.Linear;
        [SerializeField]
        private string _seName; //SE名
        [SerializeField]
        private float _seDelay; //SEを流すディレイ
        private Graphic _graphic;   //Fadeさせるオブジェクトのグラフィック

        private Sequence _tween; //Fade処理情報

        /// <summary>
        /// アニメーション開始
        /// </summary>
        protected void Play()
        {
            // The sound is scheduled as its own delayed call, separate from _tween, so killing or
            // restarting the fade does not affect it.
            DOVirtual.DelayedCall(_seDelay, () => { SoundManager.I.Se.Play(_seName); });

            if (_graphic == null)
            {
                // Looked up once and cached in the field. RequireComponent guarantees that a
                // Graphic exists on this object.
                _graphic = GetComponent<Graphic>();
            }

            //Fade中なら１回Fadeを殺す
            if (_tween != null)
            {
                _tween.Kill();
            }

            //アルファを開始値にセット
            var color = _graphic.color;
            // Alpha is snapped to _from before the tween is built, so a restart during a fade
            // begins from the configured start value and not from the current alpha.
            color.a = _from;
            _graphic.color = color;

            _tween = DOTween.Sequence();
            _tween.Append(
                _graphic.DOFade(_to, _duration).SetDelay(_delay).SetEase(this._ease)
                );

            //必要だったら反対方向に動かす
            if (_useReverse)
            {
                // Append queues this after the forward fade, so the return to _from starts only
                // once the fade to _to has finished.
                _tween.Append(
                    _graphic.DOFade(_from, _reverseDuration).SetDelay(_reverseDelay).SetEase(this._ease)
                    );
            }

            //後でプールに戻すので、nullにして死を明示する
            _tween.OnComplete(() => { _tween = null; });
        }

        /// <summary>
        /// アクティブが変わった時にゴミが残らないようにクリアする
        /// </summary>
        private void OnDisable()
        {
            if (_tween != null)
            {
                // Kill does not fire OnComplete by default, so the field has to be cleared here by
                // hand.
                _tween.Kill();
                _tween = null;
            }
        }
    }
}
