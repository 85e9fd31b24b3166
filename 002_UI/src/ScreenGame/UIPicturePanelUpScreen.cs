/*
 * Handles cleaning the panel, which needs an equipped brush (item 13001); any other item shows a
 * notification. The coroutine runs about 5 s in cinema mode while showing state 1. It then saves
 * Key_Clean, consumes the brush and shows state 2, which OnStart restores later.
 */
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIPicturePanelUpScreen : UIScreen
    {
        public const int ScreenId = 10432;

        public const string Key_Clean = "Key_Clean";

        private const int NeedItemId = 13001;

        [SerializeField]
        private Button _brushButton;

        /// <summary>
        /// Set when cleaning starts and never cleared, so after one clean further taps return at
        /// once.
        /// </summary>
        Coroutine _CleanProcess;

        protected override void OnStart()
        {
            if (Data.HasFlag(Key_Clean))
            {
                StateChangeRequest(2);

            }

            _brushButton.onClick.AddListener(OnBrushButton);


        }

        private void OnBrushButton()
        {
            if (_CleanProcess != null) return;

            if (MainController.EquipItemId == NeedItemId)
            {
                _CleanProcess = StartCoroutine(CleanProcess());
            }
            else
            {
                UIScreenManager.I.ShowNotification(TextStringHelper.Get("text13"));
            }

        }


        IEnumerator CleanProcess()
        {

            MainEvent.GlobalCinemaModeOn.Invoke();

            yield return new WaitForSeconds(1.0f);

            SoundManager.I.Se.Play("brushing_nuno");

            StateChangeRequest(1);

            yield return new WaitForSeconds(4.0f);

            // The flag is saved and the brush consumed only after the 1 s and 4 s waits have both
            // passed.
            MainEvent.GlobalCinemaModeOff.Invoke();

            Data.SetFlag(Key_Clean);

            MainEvent.GlobalConsumeItem.Invoke(new GameDataEditor.GDEItemData(NeedItemId.ToString()));

            StateChangeRequest(2);

        }


    }
}
