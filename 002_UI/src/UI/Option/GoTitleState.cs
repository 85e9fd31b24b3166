/*
 * Returns from the option menu to the title scene behind a fade. It opens a fade popup, stops the
 * BGM, waits for the fade to cover the screen, loads the Title scene, closes the option container
 * and closes the fade last.
 */
using System.Collections;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI.SystemMessage;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UI.Option
{
    public class GoTitleState : State<UIOptionStateManager, UIOptionContainer>
    {
        protected override void OnStart()
        {
            this.Owner.StartCoroutine(this.Process());
        }


        // ---------------------------------------------------------
        private IEnumerator Process()
        {
            var fade = UIContainerManager.I.Create<UI.Main.UIFadeContainer>(PathMap.Resource_UIFadeContainer, UIDepth.Popup5);
            fade.SetDuration(0.2f, 0.2f);
            SoundManager.I.Bgm.Stop(0.5f, 0f);

            // This 0.5 s wait matches the first argument given to Bgm.Stop above.
            yield return new WaitForSeconds(0.5f);
            yield return fade.WaitOpened();

            SceneManager.LoadScene("Title");
            this.Owner.Close();

            // The fade stays up until the option container has finalized.
            yield return this.Owner.WaitFinalized();
            fade.Close();
        }
    }
}
