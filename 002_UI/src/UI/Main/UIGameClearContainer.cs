/*
 * Plays the game-clear ending. A fixed run of images cross-fades one after another with sound
 * cues, and then the game-clear logo and the button panel fade in. The buttons are hooked only at
 * the very end, after the review request, so they do nothing during the sequence. The title button
 * wipes user data and loads the splash scene, and the other buttons open a review and a share.
 */
using System.Collections;
using DG.Tweening;
using ScreenGame;
using Garrotra.Logics;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UI.Main
{
    public class UIGameClearContainer : UIContainer
    {
        [SerializeField]
        private Image[] _images = null;
        [SerializeField]
        private Image _gameClear = null;
        [SerializeField]
        private Button _titleButton = null;
        [SerializeField]
        private Button _reviewButton = null;
        [SerializeField]
        private Button _twitterButton = null;
        [SerializeField]
        private TextMeshProUGUI _titleButtonLabel = null;
        [SerializeField]
        private TextMeshProUGUI _reviewButtonLabel = null;
        [SerializeField]
        private CanvasGroup _ui = null;

        protected override void OnStart()
        {
            _titleButtonLabel.SetText(TextStringHelper.Get("gmp_mainmenu"));
            _reviewButtonLabel.SetText(TextStringHelper.Get("gmp_rateus"));

            // Every image, the logo and the button panel start hidden, and Process turns each one
            // on in turn.
            _ui.gameObject.SetActive(false);
            foreach (var image in _images)
            {
                image.gameObject.SetActive(false);
            }
            _gameClear.gameObject.SetActive(false);
            
            SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Bgm.Stop(0.5f);
            SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Se.Play("33796__soundmaker__ambience03_test", 0.4f);

            StartCoroutine(Process());
        }

        private IEnumerator Process()
        {
            // Needs at least four images, because indexes 0 to 3 are used directly.
            _images[0].gameObject.SetActive(true);

            yield return new WaitForSeconds(2.0f);

            // Images 1 and 2 fade in over 1 s each with a 0.5 s pause after each; image 3 then
            // takes 2 s, and indexes 4 to the end take 1 s each.
            for (int i = 1; i < 3; i++)
            {
                yield return FadeImage(i, 1);
                yield return new WaitForSeconds(0.5f);
            }

            yield return new WaitForSeconds(2);

            yield return FadeImage(3, 2);
            yield return new WaitForSeconds(1);

            DOVirtual.DelayedCall(0.5f, () =>
            {
                SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Se.Play("book_open", 0.4f);
            });

            for (int i = 4; i < _images.Length; i++)
            {
                yield return FadeImage(i, 1);
            }

            yield return new WaitForSeconds(1.0f);

            SingletonMonoBehaviour<Garrotra.Logics.Sounds.SoundManager>.I.Bgm.Play("342366__trackmaker__enchantment-track-loop1", 0.7f);

            yield return new WaitForSeconds(1.0f);

            _gameClear.gameObject.SetActive(true);
            yield return _gameClear.DOFade(1.0f, 5f).From(0).WaitForCompletion();

            _ui.gameObject.SetActive(true);
            // Blocks pointer input on the panel while it fades in, and unblocks it once the panel
            // is fully opaque.
            _ui.blocksRaycasts = false;
            yield return _ui.DOFade(1.0f, 1f).From(0).WaitForCompletion();
            _ui.blocksRaycasts = true;
            yield return new WaitForSeconds(1.0f);

            ReviewUtility.ReviewRequest();

            _titleButton.onClick.AddListener(OnTitleButton);
            _reviewButton.onClick.AddListener(OnReviewButton);
            _twitterButton.onClick.AddListener(OnTwitterButton);
        }

        /// <summary>
        /// Turns the image on and fades it in from transparent. The previous image is hidden only
        /// after the fade ends, so the new image covers the old one during the transition; index 0
        /// has no previous image.
        /// </summary>
        private IEnumerator FadeImage(int index, float duration)
        {
            _images[index].gameObject.SetActive(true);
            yield return _images[index]
                .DOFade(1.0f, duration)
                .From(0)
                .WaitForCompletion();
            if (index != 0)
            {
                _images[index - 1].gameObject.SetActive(false);
            }
        }

        private void OnTitleButton()
        {
            // All user data is wiped before going back to the title through the splash.
            App.DataHelper.ResetAllUserData();
            SceneManager.LoadScene("Sprash");
            Close();
        }

        private IEnumerator TitleProcess()
        {
            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5);
            yield return fade.WaitOpened();
            _gameClear.DOFade(0f, 0.5f).WaitForCompletion();
            yield return new WaitForSeconds(5f);
            SceneManager.LoadScene("Title");
            Close();
        }

        private void OnReviewButton()
        {
            ReviewUtility.Review();
        }

        private void OnTwitterButton()
        {
            ShareUtility.ShareTwitter();
        }
    }
}
