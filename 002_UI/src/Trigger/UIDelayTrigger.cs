/*
 * After the receiver calls OnReady, waits _delay seconds and then sends null to the receiver. Each
 * OnReady call starts its own separate wait.
 */
using System.Collections;
using UnityEngine;

namespace Trigger
{
    public class UIDelayTrigger : UITrigger, IReceiverEventHandler
    {
        [SerializeField]
        private float _delay = 1f;

        public void OnReady()
        {
            StartCoroutine(Process());
        }

        private IEnumerator Process()
        {
            yield return new WaitForSeconds(_delay);

            Receiver.Trigger(null);
        }
    }
}
