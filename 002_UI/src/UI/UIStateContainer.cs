/*
 * Binds a state machine of type T1 to a container of type T2. Activate, called from
 * UIContainer.Start, creates the machine, sets its owner, sets up its states and starts it. Update
 * then ticks it every frame, and InActivate, called from OnDestroy, destroys it.
 */
using Garrotra.Logics;
using UnityEngine;

namespace UI
{
    public abstract class UIStateContainer<T1, T2> : UIContainer
        where T1 : StateMachine<T1, T2>, new()
		where T2 : UIStateContainer<T1, T2>
    {
        private T1 manager;

        protected T1 Manager => manager;

		/// <summary>
		/// Throws if this object is not a T2; subclasses can override this to supply another owner.
		/// </summary>
		protected virtual T2 GetOwner() => (T2)this;

        protected override void Activate()
        {
			manager = new T1();
			manager.SetOwner(GetOwner());
			manager.SetupState();
			manager.Start();
        }

        public override string GetInfo()
        {
            return manager != null
                ? manager.GetActiveStateInfo()
                : "StateMachine InActive";
        }

        private void Update()
        {
            // Null until Activate runs, so frames before Start skip the tick.
            Manager?.Update();
        }

        protected override void InActivate()
        {
            base.InActivate();
            Manager?.Destroy();
        }
    }
}
