/*
 * Closes the title container as soon as this state is entered.
 */
using Garrotra.Logics;
using Garrotra.Logics.Sounds;

namespace UI.Title
{
    public class CloseState : BaseState
    {
        protected override void OnStart()
        {
            this.Owner.Close();
        }
    }
}
