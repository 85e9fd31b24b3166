using UnityEngine;

namespace UI.Main.Hint
{
    /// <summary>
    /// Signals the hint screen can send to its owner.
    /// </summary>
    public enum Trigger
    {
        Next, // ¸í·É
        Unlock, // ÇØ¹æ
        Back, //µÚ·Î°¡±â
        Close, // ´ÝÀ½
    }
}
