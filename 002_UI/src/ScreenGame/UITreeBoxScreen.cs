/*
 * A static request flag opens the box once on the next start, then clears itself.
 */
using UnityEngine;

namespace ScreenGame
{
    public class UITreeBoxScreen : UIScreen
    {
        public static bool OpenRequest;

        protected override void OnStart()
        {
            if (OpenRequest)
            {
                OpenRequest = false;
                StateChangeRequest(1);
            }
        }
    }
}
