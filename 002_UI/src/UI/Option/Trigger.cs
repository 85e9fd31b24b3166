/*
 * Trigger values for the option UI: Next, and GoTitle.
 */
using UnityEngine;

namespace UI.Option
{
    public enum Trigger
    {
        Next,

        GoTitle,
    }
}
