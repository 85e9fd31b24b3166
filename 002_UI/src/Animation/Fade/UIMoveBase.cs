/*
 * Moves this transform's local position from _from to _to each time Play is called, can move it
 * back to _from afterwards, and plays every listed sound effect. Subclasses choose the trigger. A
 * new Play kills any running sequence and snaps the position to _from, so repeated triggers
 * restart the move instead of stacking. _tween is non-null only while a move is live, because it
 * is cleared on completion or when the object is disabled.
 */
using System.Collections.Generic;
using DG.Tweening;
using Garrotra.Logics.Sounds;
using UnityEngine;

namespace Animation.Fade
{
    /// <summary>
    /// Move情報描画に必要な基本情報をまとめたクラス
    /// </summary>
    public abstract class UIMoveBase : MonoBehaviour
    {
        [SerializeField]
        private Vector3 _from; //始まり
        [SerializeField]
        private Vector3 _to; //終わり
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
        private List<string> _seAssetNames; //SE名
        private Sequence _tween; //Move処理情報

        /// <summary>
        /// アニメーション開始
        /// </summary>
        protected void Play()
        {
            //Move中なら１回Moveを殺す
            if (_tween != null)
            {
                _tween.Kill();
            }

            _tween = DOTween.Sequence();
            
            // The position is snapped to _from first, so a move cut short by Kill still restarts
            // from the configured start.
            this.transform.localPosition = _from;
            _tween.Append(
                this.transform.DOLocalMove(_to, _duration).SetDelay(_delay).SetEase(this._ease)
                );

            //必要だったら反対方向に動かす
            if (_useReverse)
            {
                // This move is appended, so the return to _from starts only after the forward move
                // ends.
                _tween.Append(
                    this.transform.DOLocalMove(_from, _reverseDuration).SetDelay(_reverseDelay).SetEase(this._ease)
                    );
            }

            // Every name is played at once when Play is called, with no delay. An empty list plays
            // nothing.
            foreach (var seAssetName in _seAssetNames)
            {
                SoundManager.I.Se.Play(seAssetName);
            }

            //後でプールに戻すので、nullにして死を明示する
            _tween.OnComplete(() => { _tween = null; });
        }

        /// <summary>
        /// アクティブが変わった時にゴミが残らないようにクリアする
        /// </summary>
        private void OnDisable()
        {
            //Move中なら１回Moveを殺す
            if (_tween != null)
            {
                // Kill leaves the transform wherever the move stopped. The next Play resets it to
                // _from.
                _tween.Kill();
                _tween = null;
            }
        }
    }
}
