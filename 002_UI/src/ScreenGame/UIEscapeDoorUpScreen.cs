/*
 * The close view of the escape door. Each Enter shows the overlay for each lock not yet solved. It
 * shows the pickup button only when lock 2 is open and item 12301 is not picked. It picks state 10
 * once the key screen is unlocked, or state 1 when an opening was requested. The escape button
 * runs a single zoom with footsteps, then opens the normal end container.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI;
using UI.GameOver;
using UI.ItemPickup;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {
    public class UIEscapeDoorUpScreen : UIScreen {
        /// <summary>
        /// This static flag is set by the lock 2 screen and consumed by Enter.
        /// </summary>
        public static bool OpenRequest;
        public const int ScreenId = 10210;
        private const int PickupItemId = 12301;
        [SerializeField] private Button _itemPickupButton;
        [SerializeField] private GameObject _lock1;
        [SerializeField] private GameObject _lock2;
        private GDEItemData _item;
        [SerializeField] private Transform _escapeDoorZoom;
        [SerializeField] private Transform _snowEffectMask;
        [SerializeField] private Button _escapeButton; 
        [SerializeField] private float _escapeZoomDuration;
        private Coroutine _escapeProcess;

        public override void Enter(UIScreen prevScreen) {
            base.Enter(prevScreen);
            var screen10212 = new GDEScreenData(UIEscapeDoorLock1Screen.ScreenId.ToString());
            _lock1.SetActive(false == screen10212.HasFlag(UIEscapeDoorLock1Screen.Key_Unlock));
            var screen10211 = new GDEScreenData(UIEscapeDoorLock2Screen.ScreenId.ToString());
            var unlock2Lock = screen10211.HasFlag(UIEscapeDoorLock2Screen.Key_Unlock);
            _lock2.SetActive(false == unlock2Lock);
            _item = new GDEItemData(PickupItemId.ToString());
            // Both conditions must hold: the item is still unpicked and lock 2 is open.
            _itemPickupButton.gameObject.SetActive(false == _item.IsPicked && unlock2Lock);
            _itemPickupButton.onClick.AddListener(OnItemPickupButton);
            _escapeButton.onClick.AddListener(OnEscapeButton);

            var screen10216 = new GDEScreenData(UIEscapeDoorKeyScreen.ScreenId.ToString());
            // The key unlock takes priority; in that case OpenRequest is left as it is.
            if (screen10216.HasFlag(UIEscapeDoorKeyScreen.Key_Unlock)) {
                StateChangeRequest(10, false);
            }
            else if (OpenRequest || (prevScreen != null && 
                (prevScreen.Data.Id == 10213 || prevScreen.Data.Id == 10217))
                ) {
                OpenRequest = false;
                StateChangeRequest(1, false);
            }
        }

        private void OnItemPickupButton() {
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(10214, true);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("197780__samulis__footstep-on-stone-3", 0.4f);
        }

        private void OnEscapeButton() {
            // _escapeProcess is never cleared, so the escape sequence can start only once per
            // instance.
            if (null != _escapeProcess) {
                return;
            }
            _escapeProcess = StartCoroutine(EscapeProcess());
        }

        private IEnumerator EscapeProcess() {
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Stop(0.5f, 0f);
            GlobalEvent.Invoke(MainEvent.GlobalHideUI);
            GlobalEvent.Invoke(MainEvent.GlobalShowTouchGuardUI);
            // zoom
            _escapeDoorZoom.DOScale(new Vector3(2f, 2f, 1f), 2.5f);
            _snowEffectMask.DOScale(new Vector3(1.5f, 1f, 1f), 2.5f);
            // The loop takes 4 × 0.65 = 2.6 s, longer than the 2.5 s zoom tweens, so the zoom has
            // finished before the touch guard is removed.
            for (int i = 0; i < 4; i++) {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("normal_footstep", 0.4f);
                yield return new WaitForSeconds(0.65f);
            }
            GlobalEvent.Invoke(MainEvent.GlobalHideTouchGuardUI);
            var container = SingletonMonoBehaviour<UIContainerManager>.I.Create<UINormalEndContainer>(PathMap.Resource_UINormalEndContainer, UIDepth.Popup5, InsertType.Default);
            container.OneBeforeScreenId = ScreenId;
        }
    }
}
