/*
 * Trigger values for the item detail UI; Next is the only one.
 */
using UnityEngine;
using UI.Transition;

namespace UI.ItemDetail
{
    public enum Trigger
    {
        Next,
    }
}
