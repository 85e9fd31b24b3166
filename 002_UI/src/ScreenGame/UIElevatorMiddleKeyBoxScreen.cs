/*
 * Lets the player loosen a row of screws with a coin, animating each one out. The pickup state
 * unlocks once every screw key is stored. Each screw button is wired to OnLoosenScrew with its own
 * index, and that index is used for both _screws and Key_LoosenScrews. So the two arrays must stay
 * in the same order, and the buttons must not outnumber the keys. Running animations are kept in
 * _tweens so that leaving the screen can kill them.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIElevatorMiddleKeyBoxScreen : UIScreen
    {
        public const int ScreenId = 10416;
        public static readonly string[] Key_LoosenScrews = { "Key_Screw1", "Key_Screw2" };
        public const int NeedCoinItemId = 12601;

        private const int StateEnabledPickup = 1;

        /// <summary>
        /// When false, a screw is still loosened and flagged, but no coin is consumed.
        /// </summary>
        [SerializeField]
        [Header("ゲームオーバー経由時はアイテム消費しない")]
        private bool _enableConsumeNeedItem = true;
        [SerializeField]
        private Button[] _screws;

        /// <summary>
        /// Sequences still playing; each one removes itself when it completes.
        /// </summary>
        private List<Tween> _tweens = new List<Tween>();

        protected override void OnStart()
        {
            for (var i = 0; i < _screws.Length; i++)
            {
                // Copying i gives each listener its own index; capturing i itself would leave
                // every listener reading its final value, _screws.Length.
                var index = i;
                _screws[index].onClick.AddListener(() =>
                {
                    OnLoosenScrew(index);
                });
            }
            // Restores the pickup state on re-entry when both screw keys were stored earlier.
            if (Key_LoosenScrews.All(value => Data.HasAttributeKey(value)))
            {
                StateChangeRequest(StateEnabledPickup);
            }
        }

        protected override void InActivate()
        {
            base.InActivate();
            // A sequence killed before its end does not reach its callback, so its state check
            // does not run.
            foreach (var value in _tweens)
            {
                value.Kill();
            }
        }

        private void OnLoosenScrew(int index)
        {
            if (MainController.EquipItemId != NeedCoinItemId)
            {
                return;
            }
            // A screw already loosened ignores further clicks, so a second click neither consumes
            // another coin nor replays the animation.
            if (Data.HasFlag(Key_LoosenScrews[index]))
            {
                return;
            }
            if (_enableConsumeNeedItem)
            {
                var data = new GDEItemData($"{NeedCoinItemId}");
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, data);
            }
            Data.SetFlag(Key_LoosenScrews[index]);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("351407__newagesoup__hinge-squeaka", 0.4f);
            var button = _screws[index];
            var sequence = DOTween.Sequence();
            // Spins two relative full turns of 0.5 s each, then moves the button to local y -350
            // over 0.5 s, about 1.5 s in all before the callback runs.
            sequence.Append(button.transform.DOLocalRotate(new Vector3(0, 0, 360), 0.5f, RotateMode.FastBeyond360).SetRelative().SetLoops(2));
            // SetSpeedBased has no effect on a tween inside a Sequence, so the 0.5 is a duration.
            sequence.Append(button.transform.DOLocalMoveY(-350, 0.5f).SetSpeedBased());
            // Checking after the animation makes the pickup state appear only once the last screw
            // has finished moving; one loosened screw alone does not satisfy All.
            sequence.AppendCallback(() =>
            {
                if (Key_LoosenScrews.All(value => Data.HasAttributeKey(value)))
                {
                    StateChangeRequest(StateEnabledPickup);
                }
            });
            sequence.OnComplete(() => _tweens.Remove(sequence));
            _tweens.Add(sequence);
        }
    }
}
