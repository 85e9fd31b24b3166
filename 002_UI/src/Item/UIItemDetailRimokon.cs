/*
 * Drives a remote control puzzle item with a front and back side, a battery cover, a submit button
 * and a row of switches. Lasting state sits on the remote's item data as attribute keys: battery
 * set, pattern submitted, and the indexes of pressed switches. The front/back and cover flags live
 * only in this view. Each handler changes state and then calls UpdateUI, which rebuilds the
 * visuals from it. The static IsCorrect lets other code check the submitted pattern without this
 * view.
 */
using System.Collections;
using System.Linq;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    /// <summary>
    /// リモコン
    /// </summary>
    public class UIItemDetailRimokon : UIItemDetail
    {
        [SerializeField] private TextMeshProUGUI _name;
        [SerializeField] private Button _reverseButton;
        [SerializeField] private ImageButton _submitButton;
        [SerializeField] private ImageButton[] _switchButtons;
        [SerializeField] private Button _backOpenButton;
        [SerializeField] private Button _backCloseButton;

        [SerializeField] private GameObject _front;
        [SerializeField] private GameObject _back;
        [SerializeField] private GameObject _backClose;
        [SerializeField] private GameObject _backOpen;
        [SerializeField] private GameObject _battery;
        [SerializeField] private Button _batterySetButton;
        [SerializeField] private GameObject _redLight;
        [SerializeField] private GameObject _greenLight;

        public const int BatteryId = 10501;
        public const int RimokonId = 10701;

        public const string Key_PressSwitchIndexs = "Key_PressSwitchIndexs";
        public const string Key_SetBattery = "Key_SetBattery";
        public const string Key_IsSubmit = "Key_IsSubmit";

        private bool _isFront;
        private bool _isBackOpen;
        private bool _isSubmit;

        /// <summary>
        /// Built from RimokonId rather than Data, so the name and attributes come from the remote
        /// item whichever item this view was opened for.
        /// </summary>
        private GDEItemData _rimokon;

        protected override void OnSetup()
        {
            _rimokon = new GDEItemData(RimokonId.ToString());
            _name.text = TextStringHelper.Get(_rimokon.Name);

            SetupCallback();

            // Each setup starts on the front with the cover closed.
            _isFront = true;
            _isBackOpen = false;

            UpdateUI();
        }

        /// <summary>
        /// Registers every handler. Each switch button first gets ResetCallback and then one
        /// handler bound to its index. ResetCallback below undoes this while the failure blink
        /// runs.
        /// </summary>
        private void SetupCallback()
        {
            _reverseButton.onClick.AddListener(OnReverseButton);
            _submitButton.OnClick += OnSubmitButton;
            for (int i = 0; i < _switchButtons.Length; i++)
            {
                // Copied into a local so each lambda captures its own index rather than the shared
                // for-loop variable, which would read as _switchButtons.Length by click time.
                var index = i;
                var switchButton = _switchButtons[i];
                switchButton.ResetCallback();
                switchButton.OnClick += () =>
                {
                    OnSwitchButton(index);
                };
            }

            _backOpenButton.onClick.AddListener(OnBackOpenButton);
            _backCloseButton.onClick.AddListener(OnBackCloseButton);

            _batterySetButton.onClick.AddListener(OnBatterySetButton);
        }

        /// <summary>
        /// Unhooks the handlers that SetupCallback added, so no button reacts during
        /// FailSubmitButtonProcess.
        /// </summary>
        private void ResetCallback()
        {
            _reverseButton.onClick.RemoveListener(OnReverseButton);
            _submitButton.OnClick -= OnSubmitButton;
            foreach (var switchButton in _switchButtons)
            {
                switchButton.ResetCallback();
            }

            _backOpenButton.onClick.RemoveListener(OnBackOpenButton);
            _backCloseButton.onClick.RemoveListener(OnBackCloseButton);
            _batterySetButton.onClick.RemoveListener(OnBatterySetButton);
        }

        private void UpdateUI()
        {
            _front.SetActive(_isFront);
            _back.SetActive(!_isFront);

            _backClose.SetActive(!_isBackOpen);
            _backOpen.SetActive(_isBackOpen);

            // Battery and submit state are read from the item data on every refresh rather than
            // cached.
            var isSetBattery = _rimokon.HasAttributeKey(Key_SetBattery);
            _battery.SetActive(isSetBattery);

            var isSubmit = _rimokon.HasAttributeKey(Key_IsSubmit);
            _submitButton.SetActiveImage(!isSubmit);
            // Lights and the reverse button are refreshed only while the front is shown; on the
            // back they keep their last state. The red light shows when a battery is set but
            // nothing is submitted, and the green light shows once submitted. The reverse button
            // is hidden once a battery is set.
            if (_isFront)
            {
                _redLight.SetActive(isSetBattery && !isSubmit);
                _greenLight.SetActive(isSubmit);

                _reverseButton.gameObject.SetActive(!isSetBattery);
            }

            // Each switch image is active only when its index is not stored. Example: stored {0,
            // 2} with four switches passes false to switches 0 and 2 and true to 1 and 3.
            var switchIds = _rimokon.GetIntArrayAttributeValue(Key_PressSwitchIndexs);
            for (int i = 0; i < _switchButtons.Length; i++)
            {
                _switchButtons[i].SetActiveImage(!switchIds.Contains(i));
            }
        }

        private void OnReverseButton()
        {
            _isFront = !_isFront;
            _isBackOpen = false;
            UpdateUI();
        }

        /// <summary>
        /// Without a battery, a press only runs the failure blink. With a battery, a press on a
        /// submitted remote clears both the submit flag and the stored switches. Otherwise it marks
        /// the current pattern as submitted and also plays a second tone.
        /// </summary>
        private void OnSubmitButton()
        {
            if (_rimokon.HasAttributeKey(Key_SetBattery))
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("switch1", 0.4f);
                if (_rimokon.HasAttributeKey(Key_IsSubmit))
                {
                    _rimokon.RemoveAttribute(Key_IsSubmit, true);
                    _rimokon.RemoveAttribute(Key_PressSwitchIndexs, true);
                }
                else
                {
                    SingletonMonoBehaviour<SoundManager>.I.Se.Play("pi", 0.4f);
                    _rimokon.AddAttribute(Key_IsSubmit, "");
                }
                UpdateUI();
            }
            else
            {
                // Overlapping blinks are avoided because the coroutine removes the handlers before
                // its 0.15-second wait and restores them after it.
                StartCoroutine(FailSubmitButtonProcess());
            }
        }

        private IEnumerator FailSubmitButtonProcess()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("switch1", 0.4f);
            ResetCallback();
            _submitButton.SetActiveImage(false);
            yield return new WaitForSeconds(0.15f);
            _submitButton.SetActiveImage(true);
            SetupCallback();
        }

        private void OnSwitchButton(int switchId)
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("test_switch4", 0.4f);

            // UpdateUI sets a switch image inactive exactly when its index is stored, so an
            // inactive image means this switch was already in the list.
            var isPressed = !_switchButtons[switchId].GetImageActive();

            // Any switch press after a submit voids it and clears the whole stored pattern.
            // Example: stored {1, 3} submitted; pressing switch 3 leaves an empty list, and
            // pressing switch 0 leaves {0}.
            if (_rimokon.HasAttributeKey(Key_IsSubmit))
            {
                _rimokon.RemoveAttribute(Key_IsSubmit, true);
                _rimokon.RemoveAttribute(Key_PressSwitchIndexs, true);
            }

            if (isPressed)
            {
                _rimokon.RemoveIntArrayAttribute(Key_PressSwitchIndexs, switchId);
            }
            else
            {
                _rimokon.AddIntArrayAttribute(Key_PressSwitchIndexs, switchId, true);
            }

            UpdateUI();
        }

        private void OnBackOpenButton()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("light_box_open1", 0.4f);
            _isBackOpen = true;
            UpdateUI();
        }

        private void OnBackCloseButton()
        {
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("light_box_open", 0.4f);
            _isBackOpen = false;
            UpdateUI();
        }

        private void OnBatterySetButton()
        {
            // The battery is accepted only while it is the equipped item; other presses do
            // nothing.
            if (MainController.EquipItemId == BatteryId)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("audiostock_66776_test", 0.4f);
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, BatteryId);
                _rimokon.AddAttribute(Key_SetBattery, "");
                // Saved right after the battery flag is added.
                GDEDataManager.Save();
                UpdateUI();
            }
        }

        /// <summary>
        /// True only when a pattern is submitted, the stored list has the answer's length, and
        /// every answer index is in it. Example: stored {2, 0, 5} matches answer {0, 2, 5}; stored
        /// {0, 2} fails against {0, 2, 5} on length.
        /// </summary>
        public static bool IsCorrect(int[] answerSwitchIds)
        {
            GDEItemData rimokon = new GDEItemData(RimokonId.ToString());
            var switchIds = rimokon.GetIntArrayAttributeValue(Key_PressSwitchIndexs);
            return rimokon.HasAttributeKey(Key_IsSubmit)
                && switchIds.Length == answerSwitchIds.Length
                && answerSwitchIds.All(value => switchIds.Contains(value));
        }
    }
}
