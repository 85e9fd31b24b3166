/*
 * Each time the object is enabled, waits _delay seconds and then sends the receiver a
 * ParamScreenStateBack. Disabling the object before then stops the wait, so nothing is sent.
 */
using System.Collections;
using ScreenGame;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Trigger
{
    public class UIScreenStateDelayBackTrigger : Trigger.UITrigger
    {
        [SerializeField]
        private float _delay;

        private Coroutine _process;
        
        void OnEnable()
        {
            // This runs on every enable, so enabling the object again restarts the wait from zero.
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

            var param = new ParamScreenStateBack();
            Receiver.Trigger(param);
            _process = null;
        }
    }
}
