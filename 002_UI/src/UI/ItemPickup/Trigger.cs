/*
 * Trigger values for the item pickup UI; Next is the only one.
 */
using UnityEngine;

namespace UI.ItemPickup
{
    public enum Trigger
    {
        Next,
    }
}
