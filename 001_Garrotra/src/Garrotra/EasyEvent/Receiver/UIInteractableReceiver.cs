/*
 * Sets the attached Selectable's interactable state from a bool event. The default key is the
 * GameObject name plus "Interactable".
 */
using UnityEngine;
using UnityEngine.UI;

namespace Garrotra.EasyEvent.Receiver
{
    /// <summary>
    /// Receive event received to "This.Object.Name + Interactable".
    /// </summary>
    [RequireComponent(typeof(Selectable))]
    public class UIInteractableReceiver : EventReceiver<bool>
    {
        private Selectable _selectable;

        protected override void OnAwake()
        {
            this._selectable = base.GetComponent<Selectable>();
        }

        protected override void OnExecute(bool arg)
        {
            this._selectable.interactable = arg;
        }

        /// <summary>
        /// For a GameObject named 'Start', the default key is 'StartInteractable'; Reset applies it
        /// in the editor.
        /// </summary>
        protected override string GenerateKey() => base.gameObject.name + "Interactable";
    }
}
