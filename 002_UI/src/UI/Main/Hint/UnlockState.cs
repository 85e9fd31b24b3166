/*
 * Puts a locked hint behind a video ad. The hint object received as the transition parameter is
 * changed in place and saved through GDEDataManager, and the same object is then handed to the
 * content state, so the selection list shows it as unlocked on later visits.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Garrotra.Logics;
using GameDataEditor;
using com.norriria.gameworks;
using ScreenGame;

namespace UI.Main.Hint
{
    public class UnlockState : BaseState, IRequireParameter<GDEHintData>
    {
        /// <summary>
        /// A null parameter gives null here, and UnlockImpl would then throw when it sets IsUnlock.
        /// </summary>
        public GDEHintData CastParameter => (GDEHintData)Parameter;
        public object Parameter { get; set; }

        private bool isAdEarned = false;

        /// <summary>
        /// The hint is unlocked only when the video's first callback runs. The second callback
        /// goes back to the hint list.
        /// </summary>
        protected override void OnStart()
        {
            GameAdManager.Instance.ShowVideo(() =>
            {
                UnlockImpl();
            }, () =>
            {
                Manager.SetTrigger(Trigger.Back);
            });
        }

        private void TitleProcess()
        {
            SingletonMonoBehaviour<UIScreenManager>.I.CloseActiveScreen();
            var fade = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5);
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
            fade.Close();
        }

        /// <summary>
        /// The flag is set and saved before the trigger fires, so the content state that follows
        /// already works with an unlocked, persisted hint.
        /// </summary>
        private void UnlockImpl()
        {
            var hint = CastParameter;
            hint.IsUnlock = true;
            GDEDataManager.Save();
            Manager.SetTrigger(Trigger.Next, hint);
        }

        private void OnUserEarnedReward(object sender, System.EventArgs e)
        {
            isAdEarned = true;
        }

        private void OnAdClosed(object sender, System.EventArgs e)
        {
            if (isAdEarned)
            {
                isAdEarned = false;
                DOVirtual.DelayedCall(0.01f, () =>
                {
                    UnlockImpl();
                });
            }
            else
            {
                Manager.SetTrigger(Trigger.Back);
            }
        }
    }
}
