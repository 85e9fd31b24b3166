/*
 * Trigger values for the main UI; Next is the only one.
 */
using UnityEngine;

namespace UI.Main
{
    public enum Trigger
    {
        Next,
    }
}
