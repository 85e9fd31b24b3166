/*
 * Final state of the hint state machine: entering it closes the hint container that owns it, and
 * it registers no event handlers.
 */
namespace UI.Main.Hint
{
    public class CloseState : BaseState
    {
        protected override void OnStart()
        {
            Owner.Close();
            SetupCallback();
        }

        protected override void OnFinish()
        {
            ResetCallback();
        }

        private void SetupCallback()
        {
        }

        private void ResetCallback()
        {
        }
    }
}
