/*
 * Restarts the inherited move each time a pointer press lands on this object, through an explicit
 * implementation of the EventSystem press callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Animation.Fade
{
    /// <summary>
    ///ポインタを押したときにMoveを行う
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class UIMoveOnPointerDown : UIMoveBase, IPointerDownHandler
    {
        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            this.Play();
        }
    }
}
