/*
 * One step in a scenario sequence. Awake takes the first Open and the first Close UITransition on
 * this object. Play shows the object and starts PlayProcess: open transition, OnReady to child
 * IReceiverEventHandlers, wait for Trigger, close transition, finished. WaitOpened and
 * WaitFinished let a caller follow progress, and State follows each phase.
 */
using System.Collections;
using System.Linq;
using Trigger;
using UI.Transition;
using UnityEngine;

namespace Scenario
{
    public class UIScenario : MonoBehaviour,ITriggerReceiver
    {
        public enum ScenarioState
        {
            InActive,
            Initialized,
            PlayRequest,
            
            Open,
            WaitTrigger,
            Close,

            Finished,
        }
        /// <summary>
        /// Public and written at each phase.
        /// </summary>
        public ScenarioState State;

        /// <summary>
        /// UIScenarioManager reads this after the step finishes and passes its Arg to the next
        /// scenario.
        /// </summary>
        public ScenarioMessage ResultMessage;

        private void Awake()
        {
            var transitions = GetComponents<UITransition>();
            // If there is no transition of a type, the field stays null and PlayProcess skips that
            // phase.
            _openTransition = transitions.FirstOrDefault(value => value.Type==UITransitionType.Open);
            _closeTransition = transitions.FirstOrDefault(value => value.Type==UITransitionType.Close);
        }

        public void Initialize()
        {
            State = ScenarioState.Initialized;
            // The object stays hidden until Play.
            _triggered = false;
            gameObject.SetActive(false);
        }

        public void Play(string arg = null)
        {
            State = ScenarioState.PlayRequest;
            // Reset so WaitOpened and WaitFinished block again for this run.
            _isOpened = false;
            _isFinished = false;
            gameObject.SetActive(true);
            // Without an open transition, the coroutine runs up to the trigger wait inside this
            // call, so _isOpened is already true when Play returns.
            StartCoroutine(PlayProcess());
        }

        private IEnumerator PlayProcess()
        {
            State = ScenarioState.PlayRequest;
            var name = gameObject.name;
            // The name has " *" appended while the step runs and gets its old name back at the
            // end.
            gameObject.name = name+" *";
            if (_openTransition != null)
            {
                State = ScenarioState.Open;
                yield return _openTransition.Execute();
            }
            
            _isOpened = true;
            State = ScenarioState.WaitTrigger;
            // Handlers get OnReady only after the open transition has finished.
            foreach (var eventHandler in GetComponentsInChildren<IReceiverEventHandler>())
            {
                eventHandler.OnReady();
            }

            // _triggered is cleared only by Initialize, so a second Play without Initialize passes
            // straight through this wait.
            yield return new WaitUntil(() => _triggered);

            if (_closeTransition != null)
            {
                State = ScenarioState.Close;
                yield return _closeTransition.Execute();
            }

            gameObject.name = name;
            _isFinished = true;
            State = ScenarioState.Finished;
        }

        /// <summary>
        /// Only sets _triggered, so a Trigger that arrives before the wait is reached still ends
        /// the wait at once.
        /// </summary>
        public void Trigger(object arg = null)
        {
            _triggered = true;
        }
        
        public IEnumerator PlayAndWait()
        {
            Play();
            yield return WaitFinished();
        }

        public IEnumerator WaitOpened()
        {
            yield return new WaitUntil(() => _isOpened);
        }
        
        public IEnumerator WaitFinished()
        {
            yield return new WaitUntil(() => _isFinished);
        }

        public void SetActive(bool visible)
        {
            gameObject.SetActive(visible);
        }
        
        protected bool _triggered;
        private UITransition _openTransition;
        private UITransition _closeTransition;
        private bool _isOpened;

        private bool _isFinished;
    }
}
