/*
 * Declares a single readiness callback, OnReady, with no arguments or result.
 */
using UnityEngine;

namespace Trigger
{
    public interface IReceiverEventHandler
    {
        void OnReady();
    }
}
