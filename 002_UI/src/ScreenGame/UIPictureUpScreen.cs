/*
 * Handles two bolts, each removed by tapping it with item 12201 equipped. Each removal saves its
 * own flag, hides the bolt and fires a consume event for the item. Once both flags are saved, the
 * item list closes and a back button appears. That button sets the picture screen's OpenRequest
 * and switches to it with a cleared screen stack. OnStart rebuilds bolt and back-button visibility
 * from the same flags.
 */
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI;
using UI.Main;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIPictureUpScreen : UIScreen
    {
        public const int ScreenId = 10431;

        public const string Key_Unlock1 = "Key_Unlock1";
        public const string Key_Unlock2 = "Key_Unlock2";
        public static readonly string[] Key_Unlocks = new string[] { Key_Unlock1, Key_Unlock2 };

        private const int NeedItemId = 12201;

        [SerializeField]
        private Button _bolt1;
        [SerializeField]
        private Button _bolt2;
        [SerializeField]
        private Button _backButton;

        protected override void OnStart()
        {
            _bolt1.gameObject.SetActive(!Data.HasFlag(Key_Unlock1));
            _bolt2.gameObject.SetActive(!Data.HasFlag(Key_Unlock2));

            _bolt1.onClick.AddListener(OnBolt1);
            _bolt2.onClick.AddListener(OnBolt2);

            _backButton.gameObject.SetActive(Data.HasFlag(Key_Unlock1) && Data.HasFlag(Key_Unlock2));
            _backButton.onClick.AddListener(OnBackButton);

        }

        void OnBolt1()
        {
            BoltUnlockImpl(Key_Unlock1,_bolt1);
        }
        void OnBolt2()
        {
            BoltUnlockImpl(Key_Unlock2,_bolt2);
        }

        /// <summary>
        /// Returns without effect if the item isn't equipped or this bolt's flag is already set, so
        /// one bolt can't fire a second consume.
        /// </summary>
        void BoltUnlockImpl(string unlockFlag, Button bolt)
        {
            if (MainController.EquipItemId != NeedItemId) return;
            if (Data.HasFlag(unlockFlag)) return;

            SoundManager.I.Se.Play("supana_sound2");

            Data.SetFlag(unlockFlag);

            bolt.gameObject.SetActive(false);


            MainEvent.GlobalConsumeItem.Invoke(new GameDataEditor.GDEItemData(NeedItemId.ToString()));

            // Both flags are checked after every bolt, so removal order doesn't matter: whichever
            // bolt comes out second shows the back button.
            if (Data.HasFlag(Key_Unlock1) && Data.HasFlag(Key_Unlock2))
            {
                MainEvent.GlobalCloseItemList.Invoke();

                _backButton.gameObject.SetActive(true);
            }
        }


        void OnBackButton()
        {


            // OpenRequest is set before ChangeScreen so that UIPictureScreen.Enter sees it on
            // arrival.
            if (Data.HasFlag(Key_Unlock1) && Data.HasFlag(Key_Unlock2))
            {
                UIPictureScreen.OpenRequest = true;
                UIScreenManager.I.ClearScreenIdStack();
                UIScreenManager.I.ChangeScreen(UIPictureScreen.ScreenId);

                SoundManager.I.Se.Play("audiostock_104463_test");
            }

        }

    }
}
