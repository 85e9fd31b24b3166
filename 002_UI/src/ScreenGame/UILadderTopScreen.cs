/*
 * Handles the ladder top on entry by reading Key_Unlock from UILadderDoorScreen's data. If that
 * door is open, it passes the player straight through. Arriving from screen 10332, it fades up to
 * 20410; arriving from 20410, it drops back to 10332 once opened. The manual move button is shown
 * only while the door is still locked.
 */
using GameDataEditor;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using System.Collections;
using UI;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UILadderTopScreen : UIScreenHandleTransition
    {
        [SerializeField]
        private Button _moveButton;
        bool isLadderDoorUnlock;

        public override void Enter(UIScreen prevScreen)
        {
            base.Enter(prevScreen);

            isLadderDoorUnlock = (new GameDataEditor.GDEScreenData(UILadderDoorScreen.ScreenId.ToString())).HasFlag(UILadderDoorScreen.Key_Unlock);

            if (isLadderDoorUnlock)
            {
                //下から開けた
                if(prevScreen?.Data.Id == 10332)
                {
                    StartCoroutine(UpProcess(20410));
                }
                //上から開けた
                else if (prevScreen?.Data.Id == 20410)
                {
                    StartCoroutine(DownProcess(10332));
                }
            }

            _moveButton.gameObject.SetActive(!isLadderDoorUnlock);
        }

        /// <summary>
        /// Hides the arrows and waits 1 s. A fade container at Popup5 depth then covers the screen
        /// change. This screen closes and is finalized before the fade closes and the arrows
        /// return.
        /// </summary>
        IEnumerator UpProcess(int nextScreen)
        {
            UIScreenManager.I.UIArrowManager.SetActive(false);
            yield return new WaitForSeconds(1.0f);
            var fade = UIContainerManager.I.Create<UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5);
            fade.SetDuration(0.4f, 0.4f);
            yield return fade.WaitOpened();

            ForceMoveScreen(nextScreen);
            Close();
            yield return WaitFinalized();
            fade.Close();
            UIScreenManager.I.UIArrowManager.SetActive(true);
        }

        IEnumerator DownProcess(int nextScreen)
        {
            yield return WaitOpened();
            SoundManager.I.Se.Play("ladder");
            ForceMoveScreen(nextScreen);
        }

        /// <summary>
        /// Both automatic moves go through here, emptying the screen id stack before changing
        /// screen.
        /// </summary>
        void ForceMoveScreen(int nextScreen)
        {
            UIScreenManager.I.ClearScreenIdStack();
            UIScreenManager.I.ChangeScreen(nextScreen);
        }


    }
}
