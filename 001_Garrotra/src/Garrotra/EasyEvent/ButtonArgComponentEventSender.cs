using UnityEngine;
using UnityEngine.UI;

namespace Garrotra.EasyEvent
{
    /// <summary>
    /// Embed in the button component for sending the component marked unity component event.
    /// </summary>
    [RequireComponent(typeof(Button))]
    [DisallowMultipleComponent]
    public class ButtonArgComponentEventSender : MonoBehaviour
    {
        [SerializeField] private string key;
        [SerializeField] private Component Arg;

        private Button button;

        private void Awake()
        {
            this.button = base.GetComponent<Button>();
            this.button.onClick.AddListener(Invoke);
        }

        /// <summary>
        /// Goes through the generic Invoke, so only Action&lt;object&gt; handlers receive Arg;
        /// parameterless handlers are not run.
        /// </summary>
        private void Invoke() => GlobalEvent.Invoke(this.key, this.Arg);

        /// <summary>
        /// Reset runs when the component is added in the editor, so the key defaults to the
        /// object's name.
        /// </summary>
        private void Reset() => this.key = base.name;
    }

}
