using GameDataEditor;

namespace UI.Main.Hint
{
    /// <summary>
    /// Shows the active hints collected by the container and routes the user's choice. An unlocked
    /// hint goes straight to the content state, and a locked one goes to the unlock state. Both
    /// transitions carry the chosen hint as the parameter.
    /// </summary>
    public class HintSelectState : BaseState
    {
        protected override void OnStart()
        {
            Owner.UIHintSelect.Setup(Owner.ActiveHints);
            Owner.UIHintSelect.Open();
            // The content panel is closed so that only the list shows, for example after Back from
            // a hint's content.
            Owner.UIHintContent.Close();
            SetupCallback();
        }

        protected override void OnFinish()
        {
            ResetCallback();
        }

        private void SetupCallback()
        {
            Owner.UIHintSelect.OnClose += OnClose;
            Owner.UIHintSelect.OnSelect += OnSelect;
        }

        private void ResetCallback()
        {
            Owner.UIHintSelect.OnClose -= OnClose;
            Owner.UIHintSelect.OnSelect -= OnSelect;
        }

        private void OnClose()
        {
            Manager.SetTrigger(Trigger.Close);
        }

        private void OnSelect(GDEHintData hint)
        {
            if (hint.IsUnlock)
            {
                Manager.SetTrigger(Trigger.Next, hint);
            }
            else
            {
                Manager.SetTrigger(Trigger.Unlock, hint);
            }
        }
    }
}
