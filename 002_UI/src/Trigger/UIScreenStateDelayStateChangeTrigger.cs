/*
 * Each time the object is enabled, waits _delay seconds and then asks the receiver to switch to
 * the screen state _state. Disabling the object first stops the wait, so nothing is sent.
 */
using System.Collections;
using ScreenGame;
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    public class UIScreenStateDelayStateChangeTrigger : Trigger.UITrigger
    {
        [SerializeField]
        private float _delay;
        [SerializeField]
        private int _state;

        /// <summary>
        /// Set only while a wait is running. It is cleared after sending, so OnDisable does not try
        /// to stop a coroutine that has finished.
        /// </summary>
        private Coroutine _process;
        
        void OnEnable()
        {
            _process = StartCoroutine(Process());
        }
        
        void OnDisable()
        {
            if (_process != null)
            {
                StopCoroutine(_process);
                _process = null;
            }
        }

        IEnumerator Process()
        {
            yield return new WaitForSeconds(_delay);

            var param = new ParamScreenStateId();
            param.ScreenStateId = _state;

            Receiver.Trigger(param);
            _process = null;
        }
    }
}
