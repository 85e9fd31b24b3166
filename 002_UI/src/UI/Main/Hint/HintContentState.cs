/*
 * Shows the content of one hint. The hint arrives as the transition parameter and fills the
 * content panel, and that panel replaces the selection list. While this state is active, the
 * panel's close and back buttons become state-machine triggers. Its answer button plays a video
 * ad, and the first ad callback opens a web page chosen by the short language code and the hint's
 * urlParam.
 */
using GameDataEditor;
using Garrotra.Logics;

namespace UI.Main.Hint
{
    public class HintContentState : BaseState, IRequireParameter<GDEHintData>
    {
        /// <summary>
        /// A non-null parameter of another type throws InvalidCastException here, and a null
        /// parameter gives null.
        /// </summary>
        public GDEHintData CastParameter => (GDEHintData)Parameter;
        public object Parameter { get; set; }

        private static App.Language.GetShortLanguageMethod GetShortLanguageMethod = new App.Language.GetShortLanguageMethod();
        protected override void OnStart()
        {
            // Setup runs before Open, so the panel is filled with this hint before it becomes
            // visible.
            Owner.UIHintContent.Setup(CastParameter);
            Owner.UIHintSelect.Close();
            Owner.UIHintContent.Open();
            SetupCallback();
        }

        protected override void OnFinish()
        {
            ResetCallback();
        }

        private void SetupCallback()
        {
            Owner.UIHintContent.OnClose += OnClose;
            Owner.UIHintContent.OnBack += OnBack;
            Owner.UIHintContent.OnGetAnswerButton += OnGetAnswerButton;
        }

        private void ResetCallback()
        {
            // Handlers are added again on every OnStart, so without this removal each visit would
            // stack another copy and one tap would fire several triggers.
            Owner.UIHintContent.OnClose -= OnClose;
            Owner.UIHintContent.OnBack -= OnBack;
            Owner.UIHintContent.OnGetAnswerButton -= OnGetAnswerButton;
        }

        private void OnClose()
        {
            Manager.SetTrigger(Trigger.Close);
        }

        private void OnBack()
        {
            Manager.SetTrigger(Trigger.Back);
        }

        private void OnGetAnswerButton()
        {
            // Only the first callback does anything; the second is empty, so this state stays on
            // the content screen.
            GameAdManager.Instance.ShowVideo(() =>
            {
                OpenGetAnswer();
            }, () =>
            {
            });
        }

        private void OpenGetAnswer()
        {
            var lang = GetShortLanguageMethod.Call(SingletonMonoBehaviour<SystemManager>.I.Language);
            UnityEngine.Application.OpenURL("https://walkthroughs.studio.example/rime-"+ lang + "/" + CastParameter.urlParam);
        }
    }
}
