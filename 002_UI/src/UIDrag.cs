/*
 * Passes every drag on this UI element to OnDragEvent subscribers. With no subscribers, a drag
 * does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIDrag : MonoBehaviour, IDragHandler {

    public event Action<PointerEventData> OnDragEvent;

    public void OnDrag(PointerEventData eventData) {
        OnDragEvent?.Invoke(eventData);
    }

}
