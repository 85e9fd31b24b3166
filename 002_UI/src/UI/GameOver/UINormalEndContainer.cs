/*
 * Runs the normal ending screen: two labels and a message come from the text table, the two
 * buttons are wired, and two DOTween delayed calls queue BGM changes. Either button removes the
 * listeners, kills those calls and starts a coroutine. The coroutine stops the BGM, closes the
 * active screen, creates a fade container, and waits until it reports opened plus one more second.
 * Behind the fade, the back path switches to OneBeforeScreenId, shows the global UI and starts
 * another BGM. The title path loads the Title scene instead.
 */
using System.Collections;
using DG.Tweening;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI.Main;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ScreenGame;

namespace UI.GameOver
{
    public class UINormalEndContainer : UIContainer
    {
        [SerializeField]
        private Button _moveToTitle;
        [SerializeField]
        private Button _moveToOneBefore;
        [SerializeField]
        private TMPro.TextMeshProUGUI _moveToTitleLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI _moveToOneBeforeLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI _messageLabel;
        /// <summary>
        /// Screen id that BackProcess changes to while the fade is up.
        /// </summary>
        public int OneBeforeScreenId;
        /// <summary>
        /// Kept in fields only so ResetCallback can reach the delayed calls.
        /// </summary>
        private Tween _windBgmCall;
        private Tween _endingBgmCall;

        protected override void OnStart()
        {
            _moveToTitleLabel.SetText( TextStringHelper.Get( "back_to_title" ) );
            _moveToOneBeforeLabel.SetText( TextStringHelper.Get( "back_to_before" ) );
            _messageLabel.SetText( TextStringHelper.Get( "normal_text" ) );

            _moveToTitle.onClick.AddListener( OnMoveToTitle );
            _moveToOneBefore.onClick.AddListener( OnMoveToOneBefore );

            // Two delayed BGM calls: the second, at 6s, replaces the first, started at 1s. Leaving
            // the ending kills those still pending.
            _windBgmCall = DOVirtual.DelayedCall( 1f, () =>
            {
                SingletonMonoBehaviour<SoundManager>.I.Bgm.Play( "wind", 0.7f );
            } );

            _endingBgmCall = DOVirtual.DelayedCall( 6f, () =>
            {
                SingletonMonoBehaviour<SoundManager>.I.Bgm.Play( "sound_author_b__the-spring-is-wound_up", 0.7f );
            } );
        }

        private void ResetCallback()
        {
            _moveToTitle.onClick.RemoveListener( OnMoveToTitle );
            _moveToOneBefore.onClick.RemoveListener( OnMoveToOneBefore );
            _windBgmCall.Kill();
            _endingBgmCall.Kill();
        }

        private void OnMoveToTitle()
        {
            ResetCallback();
            StartCoroutine( TitleProcess() );
        }

        private void OnMoveToOneBefore()
        {
            ResetCallback();
            StartCoroutine( BackProcess() );
        }

        private IEnumerator BackProcess()
        {
            // The music is stopped before the fade opens, so it does not carry into the next
            // screen.
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Stop( 0.5f, 0f );

            SingletonMonoBehaviour<UIScreenManager>.I.CloseActiveScreen();
            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(
                PathMap.Resource_UIFadeContainer, UIDepth.Popup5, InsertType.Default );

            // Nothing below runs until the fade container reports it has opened; the extra second
            // then holds that covered state.
            yield return fade.WaitOpened();

            yield return new WaitForSeconds( 1f );

            // The screen changes while the fade is still shown. Only afterwards are the fade and
            // this container closed, and the new BGM starts last.
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen( OneBeforeScreenId, false );
            GlobalEvent.Invoke( MainEvent.GlobalShowUI );

            fade.Close();
            Close();
            
            
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Play( "108280__sound_author_c__fly-01b1", 0.7f );
        }

        private IEnumerator TitleProcess()
        {
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Stop( 0.5f, 0f );

            SingletonMonoBehaviour<UIScreenManager>.I.CloseActiveScreen();
            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(
                PathMap.Resource_UIFadeContainer, UIDepth.Popup5, InsertType.Default );

            yield return fade.WaitOpened();

            yield return new WaitForSeconds( 1f );

            // Unlike BackProcess, this container closes before the scene load. Unity's LoadScene
            // finishes on the next frame, so fade.Close after it still runs.
            Close();
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SceneManager.LoadScene( "Title" );
            fade.Close();
        }
    }
}
