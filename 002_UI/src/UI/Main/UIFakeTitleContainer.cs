/*
 * Plays a fake title sequence across two content pages that glitch with noise. On start the second
 * page is hidden, the overlays are made transparent, and timed calls show a notification, hook up
 * the buttons and start the noise loop on the first page. Those delays are longer the first time a
 * user sees the sequence. The up button moves to the second page along with its own noise loop.
 * The main button zooms that page, fades, switches to the title screen, closes this container and
 * raises global events that bring back the main menu, mask and item list.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Main;
using ScreenGame;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Main
{
    public class UIFakeTitleContainer : UIContainer
    {
        [SerializeField]
        private Button _moveToUpButton = null;
        [SerializeField]
        private Button _moveToMainButton = null;
        [SerializeField]
        private GameObject _content1 = null;
        [SerializeField]
        private GameObject _content2 = null;
        [SerializeField]
        private Image _content1NoizeBG1 = null;
        [SerializeField]
        private Image _content1NoizeBG2 = null;
        [SerializeField]
        private Image _content2NoizeBG1 = null;
        [SerializeField]
        private Image _content2NoizeBG2 = null;
        [SerializeField]
        private Vector2 _zoomEndValue = Vector2.zero;
        [SerializeField]
        private float _zoomDuration = 0f;
        [SerializeField]
        private Button _notificationButton = null;
        private Coroutine _zoomProcess = null;
        private Coroutine _content1NoizeProcess = null;
        private Coroutine _content2NoizeProcess = null;

        protected override void OnStart()
        {
            _content2.SetActive(false);
            // Only alpha is cleared, but the same colour, taken from the first page's overlay, is
            // written to both overlays, so the second overlay also takes its RGB.
            Color color = _content1NoizeBG2.color;
            color.a = 0;
            _content1NoizeBG2.color = color;
            _content2NoizeBG2.color = color;

            var user = App.DataHelper.GetUser();
            float notificationDelay = 0f;
            float setupCallbackDelay = 0f;
            float noizeDelay = 0f;

            // First visit: notification at 12.5 s, buttons hooked at 14.5 s, noise from 7 s. Later
            // visits use 3.5, 4.5 and 2 s. Taps before the buttons are hooked do nothing.
            if (user.IsFirstFakeEscape)
            {
                notificationDelay = 12.5f;
                setupCallbackDelay = 14.5f;
                noizeDelay = 7f;
                // The flag is cleared and saved at once, so the long timing plays only on the
                // first visit even if the user leaves the sequence early.
                user.IsFirstFakeEscape = false;
                GDEDataManager.Save();
            }
            else
            {
                notificationDelay = 3.5f;
                setupCallbackDelay = 4.5f;
                noizeDelay = 2f;
            }

            DOVirtual.DelayedCall(notificationDelay, () =>
            {
                SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(TextStringHelper.Get("text15"));
            });
            DOVirtual.DelayedCall(setupCallbackDelay, () =>
            {
                _moveToUpButton.onClick.AddListener(OnMoveToUpButton);
                _moveToMainButton.onClick.AddListener(OnMoveToMainButton);
                _notificationButton.onClick.AddListener(OnNotificationButton);
            });

            DOVirtual.DelayedCall(noizeDelay, () =>
            {
                _content1NoizeProcess = StartCoroutine(NoizeProcess(_content1NoizeBG1, _content1NoizeBG2));
            });
        }

        private void OnNotificationButton()
        {
            SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(TextStringHelper.Get("item_text8"));
        }

        private void OnMoveToUpButton()
        {
            // The first page's noise loop is stopped before that page is hidden. A new loop is
            // then started for the second page, and its handle is kept in its own field.
            if (_content1NoizeProcess != null)
            {
                StopCoroutine(_content1NoizeProcess);
                _content1NoizeProcess = null;
            }

            SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();

            _content1.SetActive(false);
            _content2.SetActive(true);

            _content2NoizeProcess = StartCoroutine(NoizeProcess(_content2NoizeBG1, _content2NoizeBG2));
        }

        private void OnMoveToMainButton()
        {
            // A non-null _zoomProcess shows the zoom is already running, so repeated taps do not
            // start a second sequence.
            if (_zoomProcess == null)
            {
                _zoomProcess = StartCoroutine(ZoomProcess());
            }
        }

        private IEnumerator ZoomProcess()
        {
            SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
            _notificationButton.gameObject.SetActive(false);
            DOVirtual.DelayedCall(0.5f, () =>
            {
                SoundManager.I.Se.Play("33796__soundmaker__ambience03_test1", 0.4f);
            });
            _content2.transform.DOScale(_zoomEndValue, _zoomDuration);
            // Waits one second less than the zoom, so the sound fades and the fade overlay begins
            // before the zoom ends; for example, a _zoomDuration of 3 gives a 2 second wait.
            yield return new WaitForSeconds(_zoomDuration - 1);
            SoundManager.I.Se.Stop(0.5f);

            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5);
            // The screen changes only once the fade is fully open, so the switch stays hidden
            // behind it.
            yield return fade.WaitOpened();

            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(ScreenId.TitleScreen, false);

            Close();
            // The global events fire only after this container is finalized, and the fade closes
            // only after the main UI has been asked to show.
            yield return WaitFinalized();
            DOVirtual.DelayedCall(2.0f, () =>
            {
                SoundManager.I.Bgm.Play("MainBgm", 0.7f);
            });
            GlobalEvent.Invoke(MainEvent.GlobalShowMainMenuUI);
            GlobalEvent.Invoke(MainEvent.GlobalShowMask);
            GlobalEvent.Invoke(MainEvent.GlobalShowItemList);
            fade.Close();
            if (_zoomProcess != null)
            {
                StopCoroutine(_zoomProcess);
                _zoomProcess = null;
            }
        }

        /// <summary>
        /// An endless loop that ends only when StopCoroutine is called on its stored handle. Tweens
        /// started in one pass run in parallel and are staggered by SetDelay. Each pass plays the
        /// noise sound and jolts both overlays up and back within about 0.2 s. Then bg2 flashes at
        /// 0.8 s and 1.1 s while it moves to 200, down to -100 and back to 0, all by about 1.3 s.
        /// </summary>
        private IEnumerator NoizeProcess(Image bg1, Image bg2)
        {
            while (true)
            {
                SoundManager.I.Se.Play("noise-1", 0.4f);

                bg1 .rectTransform.DOAnchorPosY(184,0.08f);
                bg1 .rectTransform.DOAnchorPosY(0, 0.08f).SetDelay(0.1f);
                bg2 .rectTransform.DOAnchorPosY(200, 0.08f);
                bg2 .rectTransform.DOAnchorPosY(0, 0.08f).SetDelay(0.1f);

                bg2.DOFade(0.4f, 0.1f).SetDelay(0f).SetEase(Ease.InBounce);
                bg2.DOFade(0f, 0.1f).SetDelay(0.1f).SetEase(Ease.InOutBounce);

                bg2.rectTransform.DOAnchorPosY(200f, 0.1f).SetDelay(0.8f).SetEase(Ease.InBounce);
                bg2.DOFade(0.4f, 0.1f).SetDelay(0.8f).SetEase(Ease.InBounce);
                bg2.rectTransform.DOAnchorPosY(-100f, 0.1f).SetDelay(0.9f).SetEase(Ease.InOutBounce);
                bg2.DOFade(0f, 0.1f).SetDelay(0.9f).SetEase(Ease.InOutBounce);

                bg2.DOFade(0.4f, 0.1f).SetDelay(1.1f).SetEase(Ease.InBounce);
                bg2.rectTransform.DOAnchorPosY(0f, 0.1f).SetDelay(1.2f).SetEase(Ease.InOutBounce);
                bg2.DOFade(0f, 0.1f).SetDelay(1.2f).SetEase(Ease.InOutBounce);

                // Every tween in a pass ends by about 1.3 s, well inside this 6 second wait, so
                // passes never overlap.
                yield return new WaitForSeconds(6.0f);
            }
        }
    }
}
