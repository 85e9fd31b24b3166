/*
 * Declares one Trigger call whose argument defaults to null when omitted.
 */
using UnityEngine;

namespace Trigger
{
    public interface ITriggerReceiver
    {
        void Trigger(object arg = null);
    }
}
