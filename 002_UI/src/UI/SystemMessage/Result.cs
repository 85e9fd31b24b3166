/*
 * Two-way answer for a system message: Yes or No.
 */
using UnityEngine;

namespace UI.SystemMessage
{
    public enum Result
    {
        Yes,
        No,
    }
}
