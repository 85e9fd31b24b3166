using Garrotra.Logics;
using UnityEngine;

namespace UI.Main
{
    public class UIMainContainer : UIStateContainer<UIMainStateManager, UIMainContainer>
    {
        /// <summary>
        /// The object stays active and only alpha and raycasts change, so its state keeps running
        /// while hidden.
        /// </summary>
        public void SetVisible(bool visible)
        {
            CanvasGroup can = GetComponent<CanvasGroup>();
            if (visible)
            {
                can.alpha = 1;
                can.blocksRaycasts = true;
                return;
            }

            can.alpha = 0;
            can.blocksRaycasts = false;
        }
    }
}
