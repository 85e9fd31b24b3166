/*
 * Wires the hint popup's four states. Select branches to content, unlock or close. Content returns
 * to select or closes, and unlock moves on to content or back to select.
 */
using Garrotra.Logics;

namespace UI.Main.Hint
{
    public class UIHintStateManager : StateMachine<UIHintStateManager, UIHintContainer>
    {
        public override void SetupState()
        {
            // No transition is defined out of close, so reaching it ends the flow; unlock has no
            // Close trigger of its own.
            var select = CreateState<HintSelectState>();
            var content = CreateState<HintContentState>();
            var unlock = CreateState<UnlockState>();
            var close = CreateState<CloseState>();
            DefineTransition(select, content, Trigger.Next);
            DefineTransition(select, unlock, Trigger.Unlock);
            DefineTransition(select, close, Trigger.Close);

            DefineTransition (content, select, Trigger.Back);
            DefineTransition (content, close, Trigger.Close);

            DefineTransition(unlock, content, Trigger.Next);
            DefineTransition(unlock, select, Trigger.Back);
        }
    }

    /// <summary>
    /// Shared base that binds each hint state to this manager and to UIHintContainer.
    /// </summary>
    public class BaseState : State<UIHintStateManager, UIHintContainer>
    {
    }
}
