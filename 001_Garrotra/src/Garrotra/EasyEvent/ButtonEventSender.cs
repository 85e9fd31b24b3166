/*
 * Turns a Button click into an argument-less GlobalEvent under the serialized key. Awake hooks the
 * click. Reset sets the key to the GameObject's name when the component is added or reset in the
 * editor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Garrotra.EasyEvent
{
    /// <summary>
    /// Embed in the button component for sending the marked event.
    /// </summary>
    [RequireComponent(typeof(Button))]
    [DisallowMultipleComponent]
    public class ButtonEventSender : MonoBehaviour
    {
        [SerializeField] private string key;

        private Button button;

        private void Awake()
        {
            this.button = base.GetComponent<Button>();
            this.button.onClick.AddListener(Invoke);
        }

        /// <summary>
        /// Reaches only the argument-less listeners under this key; object-argument listeners for
        /// the same key are not called.
        /// </summary>
        private void Invoke() => GlobalEvent.Invoke(this.key);

        private void Reset() => this.key = base.name;
    }

}
