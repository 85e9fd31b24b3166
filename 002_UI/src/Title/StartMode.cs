/*
 * Names the two ways play can start: Continue or Beginning.
 */
using UnityEngine;

namespace Title
{
    public enum StartMode
    {
        Continue,
        Beginning,
    }
}
