/*
 * Container that activates the screen manager when it is activated and toggles that manager's
 * arrow object.
 */
using Garrotra.Logics;
using ScreenGame;

namespace UI.Main
{
    public class UIScreenContainer : UIContainer
    {
        protected override void Activate()
        {
            // Arrows start hidden. Saving of the last screen id is turned on only after the screen
            // manager has been activated.
            SetArrowVisible(false);
            var instance = SingletonMonoBehaviour<UIScreenManager>.I;
            instance.Activate();

            instance.EnableSaveLastScreenId = true;
        }

        public void SetArrowVisible(bool visible)
        {
            SingletonMonoBehaviour<UIScreenManager>.I.UIArrowManager.SetActive(visible);
        }
    }
}
