using UnityEngine;

namespace ScreenGame
{
    /// <summary>
    /// 탭 시 화살표 종류.
    /// </summary>
    public enum ArrowType
    {
        /// <summary>
        /// None is the first member and so the default value, meaning no arrow is shown.
        /// </summary>
        None,
        MoveUp,
        MoveLeftUp,
        MoveLeftDown,
        MoveLeft,
        MoveRight,
    }
}
