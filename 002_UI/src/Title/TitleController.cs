/*
 * Runs the title scene. It stops the current music, loads and plays the title music, and waits
 * until the title container finalizes. A new game resets user data, marks that save data exists,
 * and sets the last screen. It then plays the opening, flags the tutorial, adds Main on top, waits
 * a second, closes the opening and unloads Title. Any other start mode replaces Title with Main
 * directly.
 */
using System.Collections;
using UI;
using UI.Title;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Garrotra.Logics.Sounds;
using App;
using Main;
using ScreenGame;

namespace Title {
    public class TitleController : SceneController {
        private IEnumerator Start() {
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Stop(0.5f, 0f);
            // The clip is cached and awaited before Play, so playback starts with it loaded.
            yield return SingletonMonoBehaviour<SoundManager>.I.Bgm.Cache("TitleBgm");
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Play("TitleBgm", 0.7f);

            // タイトルのオープニングで使うデータがRuntimeにないと読み込めないので、NextSceneLoaderは使わない.
            var title = SingletonMonoBehaviour<UIContainerManager>.I.Create<UITitleContainer>(PathMap.Resource_UITitleContainer, UIDepth.Main, InsertType.Default);
            yield return title.WaitFinalized();
            SingletonMonoBehaviour<SoundManager>.I.Bgm.Stop(0.5f, 0f);
            // Only StartMode.Beginning takes the new-game path. Every other mode falls through to
            // the plain load at the end.
            if(title.StartMode == StartMode.Beginning) {

                // A new game wipes progress, marks that save data exists and sets the first screen
                // to the title screen.
                DataHelper.ResetAllUserData();
                var user = DataHelper.GetUser();
                user.HasSaveData = true;
                user.LastScreenId = ScreenId.TitleScreen;
                var opening = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIOpeningContainer>(PathMap.Resource_UIOpeningContainer, UIDepth.Main, InsertType.Default);

                yield return opening.Play();
                // IsTutorial is set before Main loads, so MainController can see it from the
                // start.
                MainController.IsTutorial = true;
                // Main is loaded additively so the opening stays on screen while Main loads. Title
                // is unloaded by hand afterwards.
                yield return SceneManager.LoadSceneAsync("Main", LoadSceneMode.Additive);

                yield return new WaitForSeconds(1f);
                opening.Close();
                // UnityEditorではここで明示的にアンロードしなくてもアンロードされる気がするが、実機上ではされないのでアンロードしておく.
                yield return SceneManager.UnloadSceneAsync("Title");
                yield break;
            }
            // A single-mode load replaces Title and any other loaded scene with Main.
            SceneManager.LoadScene("Main");
        }
    }
}
