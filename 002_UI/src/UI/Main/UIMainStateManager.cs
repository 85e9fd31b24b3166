/*
 * Two-state machine for the main UI. Idle listens for the global option, BBS and hint button
 * events, and Next moves to a state that closes the container. Opening the option or hint popup
 * suspends idle's handlers until that popup is finalized, and then restores them.
 */
using ScreenGame;
using Garrotra.Logics;
using Garrotra.EasyEvent;
using UI.Main.Hint;

namespace UI.Main
{
    public class UIMainStateManager : StateMachine<UIMainStateManager, UIMainContainer>
    {
        public override void SetupState()
        {
            var idle = CreateState<IdleState>();
            // This resolves to the CloseState declared below in UI.Main, because types in the
            // enclosing namespace take precedence over those imported by using UI.Main.Hint.
            var close = CreateState<CloseState>();
            DefineTransition(idle, close, Trigger.Next);
        }
    }

    public class IdleState : State<UIMainStateManager, UIMainContainer>
    {
        /// <summary>
        /// Set once idle finishes and never cleared, so a popup that is finalized after idle has
        /// ended cannot register the handlers again.
        /// </summary>
        private bool isInActive = false;
        protected override void OnStart()
        {
            SetupCallback();
        }

        protected override void OnFinish()
        {
            isInActive = true;
            ResetCallback();
        }

        private void SetupCallback()
        {
            if (isInActive)
            {
                return;
            }
            GlobalEvent.Register("OptionButton", OptionButton);
            GlobalEvent.Register("BBSButton", BBSButton);
            GlobalEvent.Register("HintButton", HintButton);
            Owner.OnFinalizeEvent += OnFinalize;
        }

        private void ResetCallback()
        {
            GlobalEvent.UnRegister("OptionButton", OptionButton);
            GlobalEvent.UnRegister("BBSButton", BBSButton);
            GlobalEvent.UnRegister("HintButton", HintButton);
            Owner.OnFinalizeEvent -= OnFinalize;
        }

        private void BBSButton()
        {
            BBSUtility.OpenBBS();
        }

        private void OptionButton()
        {
            // Handlers are removed first, so further global button events are ignored and no
            // second popup is stacked while this one is open. They return when the popup is
            // finalized.
            ResetCallback();
            SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UIOptionContainer, UIDepth.Popup5)
                .OnFinalizeEvent += () =>
                {
                    SetupCallback();
                };
        }

        private void HintButton()
        {
            ResetCallback();
            SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UIHintContainer, UIDepth.Popup5)
                .OnFinalizeEvent += () =>
                {
                    SetupCallback();
                };
        }

        private void OnFinalize()
        {
            // When the main container itself is finalized, the handlers are dropped, so global
            // events no longer reach this state.
            ResetCallback();
        }
    }

    public class CloseState : State<UIMainStateManager, UIMainContainer>
    {
        protected override void OnStart()
        {
            Owner.Close();
        }
    }
}
