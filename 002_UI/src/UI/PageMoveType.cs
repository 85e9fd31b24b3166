/*
 * Page move directions; Back is an alias that equals Left.
 */
using UnityEngine;
namespace UI
{
    public enum PageMoveType
    {
        Left,
        Right,
        /// <summary>
        /// Because Back equals Left, the two compare equal and can't be told apart.
        /// </summary>
        Back = Left,
    }

}
