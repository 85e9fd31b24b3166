/*
 * Unlocks the door with the key item and plays a timed cut-scene before moving to the door-up
 * screen. A press does anything only while screen 10216's Key_Unlock flag is unset and item 13201
 * is equipped. The key is then consumed, the flag is set, and one coroutine plays sounds and six
 * image fades under cinema mode. Once the last fade ends, the coroutine clears the screen stack
 * and changes screen. OnStart hides every animation image. DropAnimImpl builds each fade and
 * reveals its image only when that fade starts.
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

namespace ScreenGame {
    public class UIEscapeDoorKeyScreen : UIScreen {
        public const int ScreenId = 10216;
        public const string Key_Unlock = "Key_Unlock";
        private const int UnlockItemId = 13201;
        [SerializeField] private Button _unlockButton;
        [SerializeField] private Image[] _animationImages;
        [SerializeField] private Image _backImage;
        protected override void OnStart() {
            _unlockButton.onClick.AddListener(OnUnlockButton);
            foreach (var it in _animationImages) {
                it.gameObject.SetActive(false);
            }
        }
        private void OnUnlockButton() {
            // The flag is read from a fresh GDEScreenData for ScreenId rather than Data.
            // UnlockProcess sets it before its first yield, so the flag is already set when
            // StartCoroutine returns and later taps are ignored.
            if (!new GDEScreenData(ScreenId.ToString()).HasFlag(Key_Unlock) && MainController.EquipItemId == UnlockItemId) {
                StartCoroutine(UnlockProcess());
            }
        }
        private IEnumerator UnlockProcess() {
            var item = new GDEItemData(MainController.EquipItemId.ToString());
            // Consuming the item and setting the flag both happen before any wait, so the unlock
            // is stored even if the cut-scene is cut short.
            GlobalEvent.Invoke<GDEItemData>(MainEvent.GlobalConsumeItem, item);
            new GDEScreenData(ScreenId.ToString()).SetFlag(Key_Unlock);
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            yield return new WaitForSeconds(0.5f);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu", 0.4f);
            // The DelayedCall timers start 0.5 s after cinema mode begins, so these sounds land
            // about 1.6 s and 2.0 s after the press; the last argument makes them ignore time
            // scale.
            DOVirtual.DelayedCall(1.1f, () => {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_toru", 0.4f);
            }, true);
            DOVirtual.DelayedCall(1.5f, () => {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("test_BigChain2", 0.4f);
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("metal_tyotto2", 0.4f);
            }, true);
            StateChangeRequest(1, true);
            // Needs at least six images. All delays count from this point, so image 5 starts at
            // 3.2 s and ends at 3.9 s, when the coroutine resumes. On ScreenId the images stack
            // up; on any other screen each image's start fades out the one before it (and the
            // optional back image), so only the newest stays visible.
            if (Data.Id == ScreenId) {
                DropAnimImpl(_animationImages[0], 0f, 0.1f);
                DropAnimImpl(_animationImages[1], 1.10f, 0.1f);
                DropAnimImpl(_animationImages[2], 1.30f, 0.3f);
                DropAnimImpl(_animationImages[3], 2.00f, 0.5f);
                DropAnimImpl(_animationImages[4], 2.70f, 0.7f);
                var final = DropAnimImpl(_animationImages[5], 3.20f, 0.7f);
                yield return final.WaitForCompletion();
            }
            else {
                DropAnimImpl(_animationImages[0], 0f, 0.1f);
                DropAnimImpl(_animationImages[1], 1.10f, 0.1f, () => {
                    _animationImages[0].DOFade(0f, 0.5f);
                });
                DropAnimImpl(_animationImages[2], 1.30f, 0.3f, () => {
                    _animationImages[1].DOFade(0f, 0.5f);
                    if (null != _backImage) {
                        _backImage.DOFade(0f, 0.3f).SetDelay(0.2f);
                    }
                });
                DropAnimImpl(_animationImages[3], 2.00f, 0.5f, () => {
                    _animationImages[2].DOFade(0f, 0.5f);
                });
                DropAnimImpl(_animationImages[4], 2.70f, 0.7f, () => {
                    _animationImages[3].DOFade(0f, 0.5f);
                });
                var final = DropAnimImpl(_animationImages[5], 3.20f, 0.7f);
                yield return final.WaitForCompletion();
            }
            yield return new WaitForSeconds(0.2f);
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOff);
            yield return new WaitForSeconds(0.5f);
            // The screen id stack is cleared before the change, so the next screen starts with an
            // empty stack.
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(UIEscapeDoorUpScreen.ScreenId);
        }
        /// <summary>
        /// OnStart hid each image, so activating it in the tween's start callback keeps it
        /// invisible through its delay. onStart also runs only after the delay, which is what lets
        /// callers fade out the previous image at the right moment. The tween is returned so a
        /// caller can wait for it.
        /// </summary>
        private Tween DropAnimImpl(Image image, float delay, float duration, System.Action onStart = null, System.Action onComplete = null) {
            return image
                .DOFade(1f, duration)
                .From(0f)
                .SetDelay(delay)
                .OnStart(() => {
                    image.gameObject.SetActive(true);
                    onStart?.Invoke();
                })
                .OnComplete(() => {
                    onComplete?.Invoke();
                })
                ;
        }
    }
}
