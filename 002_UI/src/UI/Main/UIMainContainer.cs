/*
 * Main UI container driven by UIMainStateManager, with a switch that hides it and stops it taking
 * input.
 */
using Garrotra.Logics;
using UnityEngine;

namespace UI.Main
{
    public class UIMainContainer : UIStateContainer<UIMainStateManager, UIMainContainer>
    {
        /// <summary>
        /// Alpha and raycasts change together, so a hidden container also cannot be touched. A
        /// CanvasGroup must sit on the same object.
        /// </summary>
        public void SetVisible(bool visible)
        {
            CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
            if (visible)
            {
                canvasGroup.alpha = 1;
                canvasGroup.blocksRaycasts = true;
                return;
            }

            canvasGroup.alpha = 0;
            canvasGroup.blocksRaycasts = false;
        }
    }
}
