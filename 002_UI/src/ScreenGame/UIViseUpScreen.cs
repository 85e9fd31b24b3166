/*
 * Handles the close-up of the vise and writes its results into the vise screen's data, not its
 * own. A first press with the driver equipped consumes it and sets Key_IsSetDriver. A later press
 * flags the drop animation and switches to the vise screen, whose OnStart then plays it.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.UI;


namespace ScreenGame
{
    public class UIViseUpScreen : UIScreen
    {
        [SerializeField]
        private Button _setButton;

        [SerializeField]
        private GameObject _setDriver;

        private Coroutine _animationProcess;

        /// <summary>
        /// Does not call base.Enter, so UIScreen's Open and its state broadcast do not run here.
        /// The listener added here is removed again in InActivate.
        /// </summary>
        public override void Enter(UIScreen prevScreen)
        {
            // Hidden on every entry, even when the driver flag is already set.
            _setDriver.gameObject.SetActive(false);
            _setButton.onClick.AddListener(OnSetButton);
        }

        protected override void InActivate()
        {
            base.InActivate();
            ResetCallback();
        }

        void ResetCallback()
        {
            _setButton.onClick.RemoveListener(OnSetButton);
        }
        
        private void OnSetButton()
        {
            // Reads the vise screen's data by its id, so the flags written here are the same ones
            // UIViseScreen checks.
            var viseScreen = new GDEScreenData(UIViseScreen.ScreenId.ToString());

            if (viseScreen.HasFlag(UIViseScreen.Key_IsSetDriver) == false)
            {
                if (MainController.EquipItemId == UIViseScreen.DriverItemId)
                {
                    var itemData = new GDEItemData(UIViseScreen.DriverItemId.ToString());
                    GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, itemData);
                    viseScreen.SetFlag(UIViseScreen.Key_IsSetDriver);
                    SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu2", 0.4f);
                    _setDriver.SetActive(true);
                }
            }
            else
            {
                // Second press with the driver set starts the drop on the vise screen, once.
                if (viseScreen.HasFlag(UIViseScreen.Key_RequireItemDropAnimation) == false && viseScreen.HasFlag(UIViseScreen.Key_ItemDroped) == false && _animationProcess == null)
                {
                    _animationProcess = StartCoroutine(AnimationProcess(viseScreen));
                }
            }
        }

        private IEnumerator AnimationProcess(GDEScreenData viseScreen)
        {
            // The listener is removed first, so presses during the 1 s wait cannot start anything
            // else.
            ResetCallback();
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            viseScreen.SetFlag(UIViseScreen.Key_RequireItemDropAnimation);
            yield return new WaitForSeconds(1f);
            SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
            SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(UIViseScreen.ScreenId, false);
        }
    }
}
