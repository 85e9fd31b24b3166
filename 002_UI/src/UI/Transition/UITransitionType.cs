/*
 * Tells an opening transition apart from a closing one.
 */
using UnityEngine;

namespace UI.Transition
{
    public enum UITransitionType
    {
        Open,
        Close,
    }
}
