/*
 * Trigger values for the title UI: Next, and Option.
 */
using UnityEngine;

namespace UI.Title
{
    public enum Trigger
    {
        Next,

        Option,
    }
}
