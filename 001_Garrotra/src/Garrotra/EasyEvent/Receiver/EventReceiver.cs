/*
 * Base for components that listen on GlobalEvent. Awake registers Execute under the serialized key
 * and then runs OnAwake; OnDestroy unregisters and then runs OnDispose.
 */
using UnityEngine;

namespace Garrotra.EasyEvent.Receiver
{
    /// <summary>
    /// Receives events sent by Sender with the same key.
    /// </summary>
    public abstract class EventReceiver<T> : MonoBehaviour
    {
        [SerializeField] private string key;

        protected abstract void OnExecute(T arg);

        private void Awake()
        {
            // The key is read only here, so changing it later does not move the registration.
            // Delegates with the same target and method compare equal, so the UnRegister in
            // OnDestroy matches this one.
            GlobalEvent.Register(this.key, Execute);
            this.OnAwake();
        }

        private void OnDestroy()
        {
            GlobalEvent.UnRegister(this.key, Execute);
            this.OnDispose();
        }

        /// <summary>
        /// The value from Invoke&lt;T&gt; arrives boxed; a value of another type throws
        /// InvalidCastException here.
        /// </summary>
        private void Execute(object arg) => this.OnExecute((T)arg);

        private void Reset() => this.key = GenerateKey();

        protected virtual void OnAwake() { }
        protected virtual void OnDispose() { }
        protected virtual string GenerateKey() => base.gameObject.name;
    }
}
