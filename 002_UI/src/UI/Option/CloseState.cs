/*
 * Closes the option container on entry, reached from the idle state through Trigger.Next.
 */
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI.Main;

namespace UI.Option
{
    public class CloseState : State<UIOptionStateManager, UIOptionContainer>
    {
        protected override void OnStart()
        {
            this.Owner.Close();
        }
    }
}
