/*
 * Base class for screens and popups that moves through a fixed lifecycle. Start calls Activate and
 * opens the container unless an open is already under way. Open and Close each run an optional
 * transition found on the same object, and a finished close destroys the object, whose OnDestroy
 * calls InActivate and raises the finalize event. Each new Open or Close stops the previous
 * coroutine, so one runs at a time. Subclasses hook in through the virtual methods, and callers
 * can wait on WaitOpened and WaitFinalized.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UI.Transition;
using Garrotra.Logics;

namespace UI
{
    public class UIContainer : MonoBehaviour
    {
        /// <summary>
        /// Subclasses can clear these to skip a transition even when the transition component
        /// exists.
        /// </summary>
        protected bool EnableOpenTransition = true;
        protected bool EnableCloseTransition = true;

        private UITransition _openTransition;
        private UITransition _closeTransition;

        private Coroutine _process;

        public event Action OnWillOpenEvent;
        public event Action OnWillCloseEvent;
        public event Action OnOpenedEvent;
        public event Action OnFinalizeEvent;

        public State CurrentState { get; private set; } = State.Initialize;
        
        public enum State
        {
            Initialize,
            OpenRequest,
            OpenProcess,
            Opened,
            CloseRequest,
            CloseProcess,
            Finalized
        }
        
        private void Awake()
        {
            var transitions = GetComponents<UITransition>();
            // Only the first transition of each type is used; if one is missing, that step just
            // skips its animation.
            _openTransition = transitions.FirstOrDefault(value => value.Type == UITransitionType.Open);
            _closeTransition = transitions.FirstOrDefault(value => value.Type == UITransitionType.Close);

            OnAwake();
        }

        protected virtual void OnAwake() {}

        private void Start()
        {
            Activate();

            // An Open called before Start, for example right after Instantiate, keeps its running
            // process instead of being restarted.
            if (CurrentState != State.OpenRequest && CurrentState != State.OpenProcess && CurrentState != State.Opened)
            {
                Open();
            }

            OnStart();
        }

        protected virtual void OnStart() {}

        private void OnDestroy()
        {
            InActivate();
            OnFinalizeEvent?.Invoke();
        }
        
        protected virtual void Activate() {}
        
        protected virtual void InActivate() {}

        private void ClearProcess()
        {
            if (_process != null)
            {
                StopCoroutine(_process);
                _process = null;
            }
        }

        public void Open()
        {
            CurrentState = State.OpenRequest;
            OnWillOpenEvent?.Invoke();
            // Stopping the running coroutine first lets a Close during opening, or an Open during
            // closing, take over; the stopped coroutine never reaches its final state.
            ClearProcess();
            _process = StartCoroutine(OpenProcess());
        }

        private IEnumerator OpenProcess()
        {
            CurrentState = State.OpenProcess;
            
            if (_openTransition != null && EnableOpenTransition)
            {
                yield return _openTransition.Execute();
            }
            
            // Cleared before the callbacks, so a Close called from them does not stop this
            // coroutine before OnOpenedEvent is raised.
            _process = null;
            CurrentState = State.Opened;
            OnOpened();
            OnOpenedEvent?.Invoke();
        }

        protected virtual void OnOpened() {}
		
        public void Close()
        {
            CurrentState = State.CloseRequest;
            OnWillCloseEvent?.Invoke();
            ClearProcess();
            _process = StartCoroutine(CloseProcess());
        }

        private IEnumerator CloseProcess()
        {
            CurrentState = State.CloseProcess;
            
            if (_closeTransition != null && EnableCloseTransition)
            {
                yield return _closeTransition.Execute();
            }

            _process = null;
            CurrentState = State.Finalized;
            // Waits one frame in Finalized before destroying, so WaitFinalized callers get a frame
            // to see that state.
            yield return null;
            
            Destroy(gameObject);
        }

        public IEnumerator WaitOpened()
        {
            yield return new WaitUntil(() => CurrentState == State.Opened);
        }

        public IEnumerator WaitFinalized()
        {
            yield return new WaitUntil(() => CurrentState == State.Finalized);
        }

        /// <summary>
        /// Returns null here; UIStateContainer overrides it with its state machine's info.
        /// </summary>
        public virtual string GetInfo()
        {
            return null;
        }
    }
}
