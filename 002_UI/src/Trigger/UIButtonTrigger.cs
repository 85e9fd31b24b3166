/*
 * Button trigger with no value: each click calls Trigger, which by default sends null to the
 * receiver. Subclasses override Trigger to send their own parameters.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    [RequireComponent(typeof(Button))]
    public class UIButtonTrigger : UITrigger
    {
        protected override void OnAwake()
        {
            GetComponent<Button>().onClick.AddListener(() =>
            {
                Trigger();
            });
        }

        protected virtual void Trigger()
        {
            Receiver.Trigger(null);
        }
    }
}
