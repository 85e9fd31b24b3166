/*
 * Runs the game-over screen: on start it fills both button labels from the text table, hides the
 * main menu UI, stops the BGM, wires the buttons and schedules a sound effect after an
 * inspector-set delay. Either button removes both listeners and resets one saved item record
 * before leaving. One button loads the Title scene; the other switches back to OneBeforeScreenId
 * and restores the menu UI and BGM.
 */
using System.Collections;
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
    public class UIGameOverContainer : UIContainer
    {
        [SerializeField]
        private Button _moveToTitle;
        [SerializeField]
        private Button _moveToOneBefore;
        [SerializeField]
        private TMPro.TextMeshProUGUI _titleLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI _backLabel;
        /// <summary>
        /// Seconds GameOverSeProcess waits before it plays the game-over sound effect.
        /// </summary>
        [SerializeField]
        private float _gameOverSeDelay;
        /// <summary>
        /// Screen id that OnMoveToOneBefore switches to.
        /// </summary>
        public int OneBeforeScreenId;

        protected override void OnStart()
        {
            _titleLabel.SetText( TextStringHelper.Get( "back_to_title" ) );
            _backLabel.SetText( TextStringHelper.Get( "back_to_before" ) );

            GlobalEvent.Invoke( MainEvent.GlobalHideMainMenuUI );
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Stop( 2f, 2f );

            SetupCallback();
            StartCoroutine( GameOverSeProcess() );
        }

        private void SetupCallback()
        {
            _moveToTitle.onClick.AddListener( OnMoveToTitle );
            _moveToOneBefore.onClick.AddListener( OnMoveToOneBefore );
        }

        private void ResetCallback()
        {
            _moveToTitle.onClick.RemoveListener( OnMoveToTitle );
            _moveToOneBefore.onClick.RemoveListener( OnMoveToOneBefore );
        }

        private void OnMoveToTitle()
        {
            // Listeners are removed first, so further clicks during the scene load cannot run
            // either handler again.
            ResetCallback();
            ResetDummyItem();
            SceneManager.LoadScene( "Title" );
            Close();
        }

        private void OnMoveToOneBefore()
        {
            ResetCallback();
            ResetDummyItem();
            // The id stack is cleared before ChangeScreen, so the change is made on an empty
            // stack.
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen( OneBeforeScreenId, false );
            SingletonMonoBehaviour<UIScreenManager>.I.EnableSaveLastScreenId = true;
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Play( "MainBgm", 0.7f );
            GlobalEvent.Invoke( MainEvent.GlobalShowMainMenuUI );
            Close();
        }

        private IEnumerator GameOverSeProcess()
        {
            yield return new WaitForSeconds( _gameOverSeDelay );
            SingletonMonoBehaviour<SoundManager>.I.Se.Play( "sound_author_a__piano-reverse", 0.4f , false);
        }

        /// <summary>
        /// Static and public, so other code can reset the same record. It builds the data object
        /// for a fixed id, calls ResetAll on it, then saves through the data manager.
        /// </summary>
        public static void ResetDummyItem()
        {
            var gameOverItemData = new GameDataEditor.GDEItemData( "12702" );
            gameOverItemData.ResetAll();
            GameDataEditor.GDEDataManager.Save();
        }
    }
}
