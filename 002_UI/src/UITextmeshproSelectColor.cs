/*
 * Tints the text with _pointerDownColor while a pointer is held on it and restores the color it
 * had at Awake on release.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(TextMeshProUGUI))]
public class UITextmeshproSelectColor : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	[SerializeField] private Color _pointerDownColor;

	private Color _defaultColor;
	private TextMeshProUGUI _text;

	private void Awake() {
		_text = GetComponent<TextMeshProUGUI>();
		// The default is captured only once. A color set elsewhere after Awake is overwritten on
		// the next pointer up.
		_defaultColor = _text.color;
	}

    /// <summary>
    /// The handlers are explicit interface implementations, so they are reached only through the
    /// event system's interfaces.
    /// </summary>
    void IPointerDownHandler.OnPointerDown(PointerEventData eventData) {
		_text.color = _pointerDownColor;
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData) {
		_text.color = _defaultColor;
    }
}
