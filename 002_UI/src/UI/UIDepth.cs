/*
 * Depth levels: Main is 0, and popups take consecutive values 201 to 205.
 */
using UnityEngine;

namespace UI
{
    public enum UIDepth
    {
        Main = 0,

        Popup1 = 201,

        Popup2 = 202,

        Popup3 = 203,

        Popup4 = 204,

        Popup5 = 205,

    }
}
