/*
 * Implements a rusted box held shut by four screws. Each screw button works only while item 11801
 * is equipped. It consumes one unit of that item per screw, saves a per-screw flag and plays a
 * spin-and-drop tween. The open button moves to state 1 only after all four screw flags are saved.
 */
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra;
using Garrotra.EasyEvent;
using Garrotra.Logics.Sounds;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIRustBoxScreen : UIScreen
    {
        public const int ScreenId = 20220;
        public const int NeedItemid = 11801;
        public static readonly string[] Key_LoosenScrews = { "LoosenScrew0", "LoosenScrew1", "LoosenScrew2", "LoosenScrew3" };

        [SerializeField] private Button _openButton;
        [SerializeField] private Button[] _screws;

        /// <summary>
        /// Sequences still running; each removes itself on completion, and InActivate kills
        /// whatever is left.
        /// </summary>
        List<Tween> _tweens = new List<Tween>();

        protected override void OnStart()
        {
            // Indexes into Key_LoosenScrews by button position, so _screws must have at most four
            // entries.
            for (var i = 0; i < _screws.Length; ++i)
            {
                // Copy of the loop variable, so each listener captures its own index rather than
                // the final value of i.
                var index = i;
                _screws[index].onClick.AddListener(() => { OnLoosenScrew(index); });
            }

            _openButton.onClick.AddListener(OnOpenButton);
        }

        protected override void InActivate()
        {
            base.InActivate();
            foreach(var tween in _tweens)
            {
                tween.Kill();
            }
        }

        void OnLoosenScrew(int index)
        {
            if (MainController.EquipItemId != NeedItemid)
                return;
            var key = Key_LoosenScrews[index];
            // An already loosened screw is ignored, so the item is never consumed twice for the
            // same screw.
            if (Data.HasFlag(key))
                return;

            Data.SetFlag(key);
            GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, new GDEItemData(NeedItemid.ToString()));

            var button = _screws[index];
            var sequence = DOTween.Sequence();
            SoundManager.I.Se.Play("351407__newagesoup__hinge-squeaka", 0.4f);
            // Two relative full turns, then the screw drops 350 units; SetSpeedBased has no effect
            // on a tween inside a Sequence, so the 0.5 is a duration.
            sequence.Append(button.transform.DOLocalRotate(new Vector3(0f, 0f, 360f), 0.5f, RotateMode.FastBeyond360).SetRelative().SetLoops(2));
            sequence.Append(button.transform.DOLocalMoveY(-350f, 0.5f).SetSpeedBased());
            sequence.OnComplete(() =>
            {
                _tweens.Remove(sequence);
            });
            _tweens.Add(sequence);
        }

        void OnOpenButton()
        {
            if (Key_LoosenScrews.All(key => Data.HasFlag(key)))
            {
                SoundManager.I.Se.Play("150817_001_1e_open", 0.4f);
                StateChangeRequest(1);
            }
        }
    }
}
