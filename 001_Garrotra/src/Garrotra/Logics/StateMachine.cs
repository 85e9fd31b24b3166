using System;

namespace Garrotra.Logics
{
    /// <summary>
    /// A state with the parameter handed on by SetTrigger(trigger, parameter) before it starts.
    /// </summary>
    public interface IRequireParameter
    {
        object Parameter { get; set; }
    }

    public interface IRequireParameter<T> : IRequireParameter
    {
    }

    /// <summary>
    /// Non-generic base of State&lt;TManager, TOwner&gt;. Manager and Owner are set by
    /// StateMachine&lt;TManager, TOwner&gt;.CreateState.
    /// </summary>
    public abstract class State
    {
        public StateMachine Manager { get; set; }
        public object Owner { get; set; }

        internal void Start()
        {
            this.OnStart();
        }

        internal void Finish()
        {
            this.OnFinish();
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnFinish()
        {
        }
    }

    /// <summary>
    /// Non-generic base of StateMachine&lt;TManager, TOwner&gt;. The transitions live in a
    /// TransitionMap; the first state that has a transition is where Start begins.
    /// </summary>
    public abstract class StateMachine
    {
        private readonly TransitionMap _transitionMap = new TransitionMap();
        private State _activeState;

        public abstract void SetupState();

        public void DefineTransition(State from, State to, Enum trigger)
        {
            this._transitionMap.Define(from, to, trigger);
        }

        public void Start()
        {
            this._activeState = this._transitionMap.First();
            this._activeState?.Start();
        }

        public void SetTrigger(Enum trigger)
        {
            this.SetTrigger(trigger, null);
        }

        /// <summary>
        /// A trigger that the active state has no transition for is ignored. The new state is
        /// active before its OnStart runs, so a trigger set from OnStart leaves from it.
        /// </summary>
        public void SetTrigger(Enum trigger, object parameter)
        {
            if (this._activeState == null)
            {
                return;
            }

            var next = this._transitionMap.Transition(this._activeState, trigger);
            if (next == null)
            {
                return;
            }

            this._activeState.Finish();
            if (next is IRequireParameter require)
            {
                require.Parameter = parameter;
            }

            this._activeState = next;
            next.Start();
        }

        public void Update()
        {
        }

        public void Destroy()
        {
            this._activeState?.Finish();
            this._activeState = null;
        }

        public string GetActiveStateInfo()
        {
            return this._activeState?.GetType().Name ?? "None";
        }
    }
}
