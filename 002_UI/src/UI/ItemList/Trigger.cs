/*
 * Trigger values for the item list UI; Next is the only one.
 */
using UnityEngine;
using UI.Transition;

namespace UI.ItemList
{
    public enum Trigger
    {
        Next,
    }
}
