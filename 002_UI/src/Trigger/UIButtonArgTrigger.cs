/*
 * Base for button triggers that carry one value set in the inspector: each click on the required
 * Button calls Trigger, which by default passes arg to the parent receiver.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    [RequireComponent(typeof(Button))]
    public abstract class UIButtonArgTrigger<T> : UITrigger
    {
        [SerializeField]
        protected T arg;
        
        protected override void OnAwake()
        {
            GetComponent<Button>().onClick.AddListener(() =>
            {
                Trigger();
            });
        }

        protected virtual void Trigger()
        {
            Receiver.Trigger(arg);
        }
    }
}
