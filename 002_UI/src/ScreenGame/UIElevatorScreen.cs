/*
 * Runs the elevator car between 1F, 2F and a middle stop, animating the lever, fence, door images
 * and car frame, and persists the floor under Key_Floor. Enter places the content for the saved
 * floor and shuts both doors. EnterProcess then plays a door-close fade before SetupCallback wires
 * input. A lever press goes through OnEvButton, which starts either a failure coroutine or
 * EvProcess; both remove the callbacks while running and rewire them at the end, while _evProcess
 * blocks overlapping runs. Static helpers let other code read the stored floor and the iron bar
 * flag without an instance.
 */
using System.Collections;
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
    public class UIElevatorScreen : UIScreen
    {
        public const int ScreenId = 10411;
        public const string Key_Floor = "Key_Floor";
        public const string Key_HasEleventMiddleExperienced = "Key_HasEleventMiddleExperienced";

        // 動作音
        private const string DoorCloseSe = "081219_xxx068_d50";
        private const string DoorOpenSe = "metaldoor_open";
        private const string FenceCloseSe = "audiostock_79104_test1";
        private const string StartSe = "ev_start";
        private const string StopSe = "ev_stop1";
        private const string MoveSe = "ev_sound";
        private const string MoveShortSe = "ev_sound2";

        [SerializeField]
        private Button _evButton;
        [SerializeField]
        private RectTransform _lever;
        /// <summary>
        /// Lever anchored Y values and tween time: the lever goes down to -17 and back up to 20,
        /// 0.25 s each way.
        /// </summary>
        private float _leverUpY = 20;
        private float _leverDownY = -17;
        private float _leverDuration = 0.25f;
        [SerializeField]
        private RectTransform _evContent;
        [SerializeField]
        private RectTransform _fence;
        [SerializeField]
        private ImageButton _1FDoorOpen;
        [SerializeField]
        private ImageButton _1FDoorClose;
        [SerializeField]
        private ImageButton _2FDoorOpen;
        [SerializeField]
        private ImageButton _2FDoorClose;
        [SerializeField]
        private Button _1FMoveButton;
        [SerializeField]
        private Button _2FMoveButton;
        [SerializeField]
        private GameObject _redLight;
        [SerializeField]
        private GameObject _greenLight;
        [SerializeField]
        private RectTransform _elevetorFrame;
        /// <summary>
        /// Anchored Y of _evContent for each floor: 0 for 1F, -630 for the middle stop, -1280 for
        /// 2F.
        /// </summary>
        private float _2FPositionY = -1280;
        private float _middlePositionY = -630;
        /// <summary>
        /// Non-null while a lever coroutine runs; OnEvButton uses it to ignore presses during that
        /// time.
        /// </summary>
        private Coroutine _evProcess;
        private float _1FPositionY = 0;
        private ElevatorFloor _floor;
        /// <summary>
        /// False until the first Enter finishes, so the door calls inside that Enter play no sound.
        /// </summary>
        private bool _isInitialized = false;

        /// <summary>
        /// Stored as an int under Key_Floor: F1 = 0, F2 = 1, Middle = 2, which is what Is1F, Is2F
        /// and IsMiddle compare against.
        /// </summary>
        public enum ElevatorFloor { F1, F2, Middle }

        public override void Enter(UIScreen prevScreen)
        {
            base.Enter(prevScreen);
            var contentPosition = _evContent.anchoredPosition;
            // A missing value defaults to 0, so a fresh save starts at F1.
            _floor = (ElevatorFloor) Data.GetAttributeIntValue(Key_Floor, 0);
            switch (_floor)
            {
                case ElevatorFloor.F1:
                    contentPosition.y = _1FPositionY;
                    break;
                case ElevatorFloor.F2:
                    contentPosition.y = _2FPositionY;
                    break;
                case ElevatorFloor.Middle:
                    contentPosition.y = _middlePositionY;
                    break;
            }
            _evContent.anchoredPosition = contentPosition;
            // Both handlers hide the open-door button and show the closed one, so each entry
            // starts with both doors shut.
            On1FDoorOpen();
            On2FDoorOpen();
            SetLight(false);
            // Input is not wired here; EnterProcess wires it after any door animation has played.
            StartCoroutine(EnterProcess(prevScreen));
            _isInitialized = true;
        }

        private IEnumerator EnterProcess(UIScreen prevScreen)
        {
            // The middle stop has no door pair in the switch below, and with no previous screen
            // there is no arrival to show, so callbacks are wired at once.
            if (_floor == ElevatorFloor.Middle || prevScreen == null)
            {
                SetupCallback();
                yield break;
            }

            ImageButton doorOpen = null;
            ImageButton doorClose = null;
            switch (_floor)
            {
                case ElevatorFloor.F1:
                    doorOpen = _1FDoorOpen;
                    doorClose = _1FDoorClose;
                    break;
                case ElevatorFloor.F2:
                    doorOpen = _2FDoorOpen;
                    doorClose = _2FDoorClose;
                    break;
            }
            // The images' active states are saved so that both can be forced visible for the fade
            // and then put back as they were.
            var preDoorOpenActive = doorOpen.GetImageActive();
            var preDoorCloseActive = doorClose.GetImageActive();
            doorOpen.SetActiveImage(true);
            doorClose.SetActiveImage(true);
            // Fades the closed-door image in from 0 to 1 over 0.5 s above the open one, so the
            // door appears to close; the sound plays only after the fade ends.
            yield return doorClose.Image.DOFade(1, 0.5f).From(0).WaitForCompletion();
            SingletonMonoBehaviour<SoundManager>.I.Se.Play(DoorCloseSe, 0.4f);
            doorOpen.SetActiveImage(preDoorOpenActive);
            doorClose.SetActiveImage(preDoorCloseActive);
            SetupCallback();
        }

        public override void Exit(UIScreen nextScreen)
        {
            base.Exit(nextScreen);
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
        }

        private void SetupCallback()
        {
            // ResetCallback removes these same delegates; each lever coroutine pairs a
            // ResetCallback at its start with a SetupCallback at its end.
            _evButton.onClick.AddListener(OnEvButton);
            _1FDoorOpen.OnClick += On1FDoorOpen;
            _1FDoorClose.OnClick += On1FDoorClose;
            _2FDoorOpen.OnClick += On2FDoorOpen;
            _2FDoorClose.OnClick += On2FDoorClose;
        }

        private void ResetCallback()
        {
            _evButton.onClick.RemoveListener(OnEvButton);
            _1FDoorOpen.OnClick -= On1FDoorOpen;
            _1FDoorClose.OnClick -= On1FDoorClose;
            _2FDoorOpen.OnClick -= On2FDoorOpen;
            _2FDoorClose.OnClick -= On2FDoorClose;
        }

        private void OnEvButton()
        {
            if (_evProcess != null)
            {
                return;
            }
            // This check comes first, so when UIHuseBoxScreen has no LeverDown key, text5 is shown
            // even if a door is also open.
            if (!App.DataHelper.HasAttributeKey(UIHuseBoxScreen.ScreenId, "LeverDown"))
            {
                _evProcess = StartCoroutine(EvFailByDoorOpenProcess(TextStringHelper.Get("text5")));
                return;
            }
            // If either open-door button is visible, the door counts as open; the car moves only
            // with both doors shut, otherwise text6 is shown.
            if (IsDoorOpen())
            {
                _evProcess = StartCoroutine(EvFailByDoorOpenProcess(TextStringHelper.Get("text6")));
                return;
            }
            _evProcess = StartCoroutine(EvProcess());
        }

        private IEnumerator EvFailByDoorOpenProcess(string message)
        {
            // With callbacks removed for the whole animation, door taps cannot change IsDoorOpen
            // partway through a press.
            ResetCallback();
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("lever1", 0.4f);
            yield return _lever.DOAnchorPosY(_leverDownY, _leverDuration).WaitForCompletion();
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("lever2", 0.4f);
            yield return _lever.DOAnchorPosY(_leverUpY, _leverDuration).WaitForCompletion();
            // The notification appears after the full lever down-and-up, 0.5 s in total, and input
            // is rewired after it.
            SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(message);
            _evProcess = null;
            SetupCallback();
        }

        private IEnumerator EvProcess()
        {
            // Cinema mode stays on until the fence has reopened and the wait after it has passed.
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            ResetCallback();
            SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("lever1", 0.4f);
            yield return _lever.DOAnchorPosY(_leverDownY, _leverDuration).WaitForCompletion();
            yield return new WaitForSeconds(0.5f);
            SetLight(true);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play(FenceCloseSe, 0.4f);
            yield return _fence.DOAnchorPosX(0, 1.2f).WaitForCompletion();
            SingletonMonoBehaviour<SoundManager>.I.Se.Play(StartSe, 0.4f);
            yield return new WaitForSeconds(0.7f);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play(StopSe, 0.4f);
            yield return new WaitForSeconds(0.1f);
            // This 3 s frame shake is not awaited; it plays while the car moves below.
            var sequence = DOTween.Sequence();
            sequence.Append(_elevetorFrame.DOAnchorPos(new Vector2(10, -10), 1.5f));
            sequence.Append(_elevetorFrame.DOAnchorPos(new Vector2(0, 0), 1.5f));
            // Read once here, before the move, to choose the destination.
            var isSetIronBar = IsSetIronBar();
            var isForceStop = false;
            var se = "";
            var afterPositionY = 0f;
            var duration = 0f;
            // Routing: from F2 with the bar set, the car goes to the middle stop in 1.7 s and
            // stops hard; from F2 without it, to 1F in 4 s; from the middle stop, back to 2F in 2
            // s; from 1F, to 2F in 4 s. For example, from F2 with the bar set, the content moves
            // from -1280 to -630.
            if (_floor == ElevatorFloor.F2)
            {
                if (isSetIronBar)
                {
                    se = MoveShortSe;
                    afterPositionY = _middlePositionY;
                    duration = 1.7f;
                    _floor = ElevatorFloor.Middle;
                    isForceStop = true;
                }
                else
                {
                    se = MoveSe;
                    afterPositionY = _1FPositionY;
                    duration = 4;
                    _floor = ElevatorFloor.F1;
                }
            }
            else if (_floor == ElevatorFloor.Middle)
            {
                se = MoveShortSe;
                afterPositionY = _2FPositionY;
                duration = 2;
                _floor = ElevatorFloor.F2;
            }
            else
            {
                se = MoveSe;
                afterPositionY = _2FPositionY;
                duration = 4;
                _floor = ElevatorFloor.F2;
            }
            SingletonMonoBehaviour<SoundManager>.I.Se.Play(se, 0.4f);
            yield return _evContent.DOAnchorPosY(afterPositionY, duration).WaitForCompletion();
            // A forced stop plays two impact sounds and a 2 s jolt, waits 1.5 s before the stop
            // sound and 1 s after it; a normal arrival plays a 1 s settle followed by a 0.5 s
            // wait.
            if (isForceStop)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("ev_butukeru", 0.4f);
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("ev_butukeru2", 0.4f);
                var seq = DOTween.Sequence();
                seq.Append(_elevetorFrame.DOAnchorPos(new Vector2(5, -10), 0.2f));
                seq.Append(_elevetorFrame.DOAnchorPos(new Vector2(-5, 10), 0.8f));
                seq.Append(_elevetorFrame.DOAnchorPos(new Vector2(0, 0), 1));
                yield return seq.WaitForCompletion();
                yield return new WaitForSeconds(1.5f);
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(StopSe, 0.4f);
                yield return new WaitForSeconds(1);
            }
            else
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(StopSe, 0.4f);
                var seq = DOTween.Sequence();
                seq.Append(_elevetorFrame.DOAnchorPos(new Vector2(-3, -3), 0.5f));
                seq.Append(_elevetorFrame.DOAnchorPos(new Vector2(0, 0), 0.5f));
                yield return seq.WaitForCompletion();
                yield return new WaitForSeconds(0.5f);
            }
            SingletonMonoBehaviour<SoundManager>.I.Se.Play(FenceCloseSe, 0.4f);
            // The fence slides back to x -310, its position before the ride.
            yield return _fence.DOAnchorPosX(-310, 1.2f).WaitForCompletion();
            SingletonMonoBehaviour<SoundManager>.I.Se.Play(StartSe, 0.4f);
            yield return new WaitForSeconds(1);
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOff);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("lever2", 0.4f);
            yield return _lever.DOAnchorPosY(_leverUpY, _leverDuration).WaitForCompletion();
            SetLight(false);
            // The new floor is written only here, at the end of the ride, and it is the value the
            // next Enter reads.
            Data.SetAttributeIntValue(Key_Floor, (int) _floor);
            // Set on the first arrival at the middle stop; later arrivals leave it unchanged.
            if (_floor == ElevatorFloor.Middle && !Data.HasFlag(Key_HasEleventMiddleExperienced))
            {
                Data.SetFlag(Key_HasEleventMiddleExperienced);
            }
            // Clearing _evProcess before rewiring lets the next press start a new ride.
            _evProcess = null;
            SetupCallback();
        }

        public static bool Is2F()
        {
            // Reads the saved floor directly from the screen data for ScreenId, so this works
            // without a live instance; a missing value counts as 1F.
            return new GDEScreenData($"{ScreenId}").GetAttributeIntValue(Key_Floor, 0) == 1;
        }

        public static bool Is1F()
        {
            return new GDEScreenData($"{ScreenId}").GetAttributeIntValue(Key_Floor, 0) == 0;
        }

        public static bool IsMiddle()
        {
            return new GDEScreenData($"{ScreenId}").GetAttributeIntValue(Key_Floor, 0) == 2;
        }

        public static bool IsSetIronBar()
        {
            // True once UIElevator2FHoleScreen has stored its Key_SetIronBar flag; EvProcess uses
            // it to route a ride down from F2.
            return new GDEScreenData($"{UIElevator2FHoleScreen.ScreenId}").HasFlag(UIElevator2FHoleScreen.Key_SetIronBar);
        }

        /// <summary>
        /// Handles a tap on the 1F open-door image: shows the closed image and hides the 1F move
        /// button.
        /// </summary>
        private void On1FDoorOpen()
        {
            if (_isInitialized)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(DoorCloseSe, 0.4f);
            }
            _1FDoorOpen.gameObject.SetActive(false);
            _1FDoorClose.gameObject.SetActive(true);
            // The move button's visibility follows the open-door object, and each image's active
            // state mirrors its own object.
            _1FMoveButton.gameObject.SetActive(_1FDoorOpen.gameObject.activeSelf);
            _1FDoorOpen.SetActiveImage(_1FDoorOpen.gameObject.activeSelf);
            _1FDoorClose.SetActiveImage(_1FDoorClose.gameObject.activeSelf);
        }

        /// <summary>
        /// Opens the 1F door: plays DoorOpenSe once initialized, then shows the open image and,
        /// with it, the 1F move button.
        /// </summary>
        private void On1FDoorClose()
        {
            if (_isInitialized)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(DoorOpenSe, 0.4f);
            }
            _1FDoorOpen.gameObject.SetActive(true);
            _1FDoorClose.gameObject.SetActive(false);
            _1FMoveButton.gameObject.SetActive(_1FDoorOpen.gameObject.activeSelf);
            _1FDoorOpen.SetActiveImage(_1FDoorOpen.gameObject.activeSelf);
            _1FDoorClose.SetActiveImage(_1FDoorClose.gameObject.activeSelf);
        }

        /// <summary>
        /// Same as On1FDoorOpen, for the 2F door set and _2FMoveButton.
        /// </summary>
        private void On2FDoorOpen()
        {
            if (_isInitialized)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(DoorCloseSe, 0.4f);
            }
            _2FDoorOpen.gameObject.SetActive(false);
            _2FDoorClose.gameObject.SetActive(true);
            _2FMoveButton.gameObject.SetActive(_2FDoorOpen.gameObject.activeSelf);
            _2FDoorOpen.SetActiveImage(_2FDoorOpen.gameObject.activeSelf);
            _2FDoorClose.SetActiveImage(_2FDoorClose.gameObject.activeSelf);
        }

        /// <summary>
        /// Same as On1FDoorClose, for the 2F door set and _2FMoveButton.
        /// </summary>
        private void On2FDoorClose()
        {
            if (_isInitialized)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play(DoorOpenSe, 0.4f);
            }
            _2FDoorOpen.gameObject.SetActive(true);
            _2FDoorClose.gameObject.SetActive(false);
            _2FMoveButton.gameObject.SetActive(_2FDoorOpen.gameObject.activeSelf);
            _2FDoorOpen.SetActiveImage(_2FDoorOpen.gameObject.activeSelf);
            _2FDoorClose.SetActiveImage(_2FDoorClose.gameObject.activeSelf);
        }

        private bool IsDoorOpen()
        {
            // Either floor's door counts as open, whatever floor the car is at.
            return _1FDoorOpen.gameObject.activeSelf || _2FDoorOpen.gameObject.activeSelf;
        }

        private void SetLight(bool isGreen)
        {
            // Exactly one light is active: green during a ride, red otherwise.
            _redLight.SetActive(!isGreen);
            _greenLight.SetActive(isGreen);
        }
    }
}
