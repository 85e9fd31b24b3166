using UnityEngine;

namespace UI.Main
{
    /// <summary>
    /// Has no members of its own. All behaviour comes from UIContainer.
    /// </summary>
    public class UILeterBoxContainer : UIContainer
    {
    }
}
