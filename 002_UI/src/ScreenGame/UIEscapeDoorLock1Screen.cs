/*
 * A switch-panel lock. Each switch toggles its index in the stored int array
 * Key_PressSwitchIndexs, and submit compares that array with AnswerPressSwitchIndexes. A match
 * consumes the memo item if one is held, sets Key_Unlock, plays the reveal and returns to screen
 * 10211. A mismatch resets the array, redraws, and blinks the submit button. UpdateUI rebuilds
 * every switch image from the stored array, so the array holds the state. Switch and submit
 * presses are ignored while the unlock coroutine or the blink sequence is running.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {
    public class UIEscapeDoorLock1Screen : UIScreen {
        /// <summary>
        /// It is empty, so a reset leaves no switch pressed.
        /// </summary>
        private static readonly int[] InitialPressSwitchIndexes = new int[] { };
        /// <summary>
        /// These are compared as a set: a stored {7,0,3,5,4} matches, while {0,3,4,5} fails on
        /// length.
        /// </summary>
        private static readonly int[] AnswerPressSwitchIndexes = new int[] { 0, 3, 4, 5, 7 };
        public const string Key_PressSwitchIndexs = "Key_PressSwitchIndexs";
        public const int DeleteMemoItemId = 10401;
        public const string Key_Unlock = "Key_Unlock";
        public const int ScreenId = 10212;
        public const int BackScreenId = 10211;
        [SerializeField] private ImageButton[] _switchButtons;
        [SerializeField] private Button _submitButton;
        [SerializeField] private Image _unlockAnimation1;
        [SerializeField] private Image _unlockAnimation2;

        private Coroutine _unlockAnimationProcess;
        private Sequence _submitButtonTween;

        protected override void OnStart() {
            _unlockAnimation1.gameObject.SetActive(false);
            _unlockAnimation2.gameObject.SetActive(false);
            // The array is initialized only when the key is missing, so pressed switches survive
            // leaving and re-entering the screen.
            if (!Data.HasAttributeKey(Key_PressSwitchIndexs)) {
                InitializeData();
            }
            for (var i = 0; i < _switchButtons.Length; i++) {
                // Each lambda gets its own copy; capturing i directly would give every handler the
                // loop's final value.
                int index = i;
                _switchButtons[index].OnClick += () => OnSwitchButton(index);
            }
            _submitButton.onClick.AddListener(OnSubmitButton);
            UpdateUI();
        }

        private void InitializeData() {
            Data.RemoveAttribute(Key_PressSwitchIndexs);
            foreach (var it in InitialPressSwitchIndexes) {
                Data.AddIntArrayAttribute(Key_PressSwitchIndexs, it);
            }
        }

        private void UpdateUI() {
            var pressIndexes = Data.GetIntArrayAttributeValue(Key_PressSwitchIndexs);
            for (var i = 0; i < _switchButtons.Length; i++) {
                // An active image means "not pressed": it is shown only when the index is absent
                // from the array.
                _switchButtons[i].SetActiveImage(false == pressIndexes.Contains(i));
            }
        }

        private void OnSwitchButton(int switchId) {
            if (null != _unlockAnimationProcess) {
                return;
            }
            if (null != _submitButtonTween) {
                return;
            }
            // An inactive image marks a pressed switch, so this press releases it by removing the
            // index; otherwise the index is added. An index is therefore added only when it is
            // absent.
            if (false == _switchButtons[switchId].GetImageActive()) {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("switch6", 0.4f);
                Data.RemoveIntArrayAttribute(Key_PressSwitchIndexs, switchId);
            }
            else {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("219476__jarredgibb__button-05", 0.4f);
                Data.AddIntArrayAttribute(Key_PressSwitchIndexs, switchId);
            }
            UpdateUI();
        }

        private void OnSubmitButton() {
            if (null != _unlockAnimationProcess) {
                return;
            }
            if (null != _submitButtonTween) {
                return;
            }
            var pressIndexes = Data.GetIntArrayAttributeValue(Key_PressSwitchIndexs);
            // Since stored indexes are distinct, equal length plus every answer value present
            // means the same set in any order.
            if (AnswerPressSwitchIndexes.Length == pressIndexes.Length &&
                AnswerPressSwitchIndexes.All((value) => pressIndexes.Contains(value))) {
                // OK
                _unlockAnimationProcess = StartCoroutine(UnlockAnimationProcess());
                return;
            }
            // NG
            InitializeData();
            UpdateUI();
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("switch1", 0.4f);
            // The button fades to 0 and back to 1 over 0.2 s. Clearing the handle on completion
            // lets presses through again.
            _submitButtonTween = DOTween.Sequence();
            _submitButtonTween.Append(_submitButton.image.DOFade(0f, 0.1f));
            _submitButtonTween.Append(_submitButton.image.DOFade(1f, 0.1f));
            _submitButtonTween.OnComplete(() => _submitButtonTween = null);
        }

        private IEnumerator UnlockAnimationProcess() {
            var item = new GDEItemData(DeleteMemoItemId.ToString());
            // The memo is consumed only when at least one is held, so unlocking does not depend on
            // owning it.
            if(0 < item.Count) {
                GlobalEvent.Invoke<GDEItemData>(MainEvent.GlobalConsumeItem, item);
            }
            // The Lock2 and door-up screens read this flag from screen 10212's data.
            Data.SetFlag(Key_Unlock);
            _submitButton.image.DOFade(0f, 0.1f);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("switch1", 0.4f);
            DOVirtual.DelayedCall(0.7f, () => {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_toru3", 0.4f);
            }, true);
            yield return new WaitForSeconds(0.5f);
            // The arrows stay hidden through both fades and the 1 s pause, and are shown again
            // just before the screen change.
            SingletonMonoBehaviour<UIScreenManager>.I.UIArrowManager.SetActive(false);
            _unlockAnimation1.gameObject.SetActive(true);
            yield return _unlockAnimation1.DOFade(1f, 0.5f).From(0f).WaitForCompletion();
            yield return new WaitForSeconds(0.5f);
            _unlockAnimation2.gameObject.SetActive(true);
            yield return _unlockAnimation2.DOFade(1f, 0.5f).From(0f).WaitForCompletion();
            yield return new WaitForSeconds(1f);
            SingletonMonoBehaviour<UIScreenManager>.I.UIArrowManager.SetActive(true);
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(BackScreenId);
        }
    }
}
