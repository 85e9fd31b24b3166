/*
 * Base for UI triggers: at Awake it finds the nearest ITriggerReceiver on this object or a parent,
 * logs an error if there is none, and still calls the subclass hook OnAwake.
 */
using UnityEngine;

namespace Trigger
{
    public abstract class UITrigger : MonoBehaviour
    {
        protected ITriggerReceiver Receiver;

        void Awake()
        {
            Receiver = GetComponentInParent<ITriggerReceiver>();
            if (Receiver == null)
            {
                Debug.LogError("レシーバーがありません。 name=" + name, this);
            }
            OnAwake();
        }
        
        protected virtual void OnAwake()
        {
        }
    }
}
