/*
 * Runs the jump from the 2F elevator top. Pressing the jump button asks for confirmation. On yes,
 * it updates and saves the save data, then plays a landing animation under a fade and switches to
 * screen 30100. On no, the button works again. The button listener is removed when it is pressed
 * and re-added only on no. A second tap therefore cannot open another dialog while one is showing,
 * and it cannot restart the jump.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Logics;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame {

    public class UI2FElevetorTopScreen : UIScreen {
        [SerializeField] private Button _jumpButton;
        [SerializeField] private Image _landingImage;
        [SerializeField] private Vector3 _zoom;
        [SerializeField] private float _zoomDuration;

        protected override void OnStart() {
            // The landing image stays hidden until JumpProcess reveals it.
            _landingImage.gameObject.SetActive(false);
            SetupCallback();
        }

        private void SetupCallback() {
            _jumpButton.onClick.AddListener(OnJumpButton);
        }

        private void ResetCallback() {
            _jumpButton.onClick.RemoveListener(OnJumpButton);
        }

        private void OnJumpButton() {
            // The listener is removed before the dialog opens. The no branch restores it, and the
            // yes branch leaves it off because the screen closes.
            this.ResetCallback();
            DialogManager.ShowYesNoDialog("", TextStringHelper.Get("text11"), TextStringHelper.Get("text_yes"), TextStringHelper.Get("text_no"), (result) => {
                if(result) {
                    var taikocan1 = new GameDataEditor.GDEItemData("12701");
                    var katakannoda1 = new GameDataEditor.GDEItemData("12702");

                    // Either way item 12702 ends with a count of 0. Only its IsPicked follows
                    // 12701: if 12701 is picked, 12702 becomes picked with count 0; if not, it
                    // becomes unpicked with count 0.
                    if(taikocan1.IsPicked) {
                        katakannoda1.IsPicked = true;
                        katakannoda1.Count = 0;
                    } else {
                        katakannoda1.IsPicked = false;
                        katakannoda1.Count = 0;
                    }

                    var screen1 = new GameDataEditor.GDEScreenData("10416");
                    var screen2 = new GameDataEditor.GDEScreenData("30103");
                    // Screen 10416's attribute is copied onto 30103, and all these edits are
                    // written by one Save before the animation starts.
                    screen2.SetAttribute(screen1.GetAttribute());
                    GameDataEditor.GDEDataManager.Save();

                    StartCoroutine(JumpProcess());
                } else {
                    this.SetupCallback();
                }
            });
        }

        private IEnumerator JumpProcess() {
            // Paired with GlobalCinemaModeOff as the last step of this coroutine.
            Garrotra.EasyEvent.GlobalEvent.Invoke(Main.MainEvent.GlobalCinemaModeOn);

            // ジャンプした時にスクリーンの動きが完全に止まるのを感知できないのでウェイト
            yield return new WaitForSeconds(0.5f);

            _landingImage.gameObject.SetActive(true);
            // The fade from alpha 0 to 1 takes 0.7s but is not awaited. The scale tween below
            // therefore starts at 0.5s and overlaps the fade's last 0.2s.
            _landingImage.DOFade(1f,0.7f).From(0f);

            yield return new WaitForSeconds(0.5f);

            // The zoom is awaited to completion, so the step sound plays only after _zoomDuration
            // seconds.
            yield return _landingImage.rectTransform.DOScale(_zoom, _zoomDuration).WaitForCompletion();

            SingletonMonoBehaviour<SoundManager>.I.Se.Play("step001", 0.4f);

            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5, InsertType.Default);
            fade.SetDuration(0.6f, 0.6f);
            // The screen switch waits until the 0.6s fade cover is fully open, so the swap is
            // never visible.
            yield return fade.WaitOpened();

            yield return new WaitForSeconds(1f);

            // The screen-id stack is cleared before switching to 30100, the same pattern the
            // ladder screen's ForceMoveScreen uses.
            UIScreenManager.I.ClearScreenIdStack();
            UIScreenManager.I.ChangeScreen(30100);
            Close();
            // The fade is closed only after this screen has finalized, so the new screen is
            // revealed in a settled state.
            yield return WaitFinalized();

            fade.Close();

            Garrotra.EasyEvent.GlobalEvent.Invoke(Main.MainEvent.GlobalCinemaModeOff);
        }
    }
}
