/*
 * Insert positions; FirstSibling and LastSibling name the ends of a sibling order.
 */
using UnityEngine;

namespace UI
{
    public enum InsertType
    {
        Default,
        FirstSibling,
        LastSibling,
    }
}
