/*
 * A process-wide publish/subscribe hub keyed by strings. Each key owns a Wrap holding two
 * multicast delegates, one for argument-less listeners and one for listeners that take an object.
 * The two never cross: Invoke(key) reaches only the first, and Invoke<T>(key, value) reaches only
 * the second. Registering with an observer GameObject attaches an ObserveReleaser, which
 * unregisters those listeners when that GameObject is destroyed. Keys stay in the dictionary once
 * added, even after all their listeners are removed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garrotra.EasyEvent
{
    public static class GlobalEvent
    {
        /// <summary>
        /// Starts with capacity 32 and grows as more distinct keys are registered.
        /// </summary>
        private static readonly Dictionary<string, Wrap> Container = new Dictionary<string, Wrap>(32);

        /// <summary>
        /// Creates the key's Wrap on first use. Registering the same action twice adds it twice, so
        /// it then runs twice per Invoke and needs two removals.
        /// </summary>
        public static void Register(string key, System.Action action, GameObject observer = null)
        {
            if (!Container.TryGetValue(key, out Wrap wrap))
            {
                wrap = new Wrap();
                Container.Add(key, wrap);
            }

            wrap.Add(action);

            if (observer != null)
            {
                ObserveReleaser.Watch(observer, key, action);
            }
        }

        public static void Register(string key, Action<object> action, GameObject observer = null)
        {
            if (!Container.TryGetValue(key, out Wrap wrap))
            {
                wrap = new Wrap();
                Container.Add(key, wrap);
            }

            wrap.Add(action);

            if (observer != null)
            {
                ObserveReleaser.Watch(observer, key, action);
            }
        }

        /// <summary>
        /// Adapts a typed listener to Action&lt;object&gt;. If the delegate already is an
        /// Action&lt;object&gt;, it is used directly; otherwise a casting lambda wraps it. A value
        /// of the wrong type then throws InvalidCastException at Invoke time. The wrapper is a new
        /// delegate that the caller never receives, so UnRegister with the original Action&lt;T&gt;
        /// matches nothing. Passing an observer lets ObserveReleaser remove the wrapper instead.
        /// </summary>
        public static void Register<T>(string key, Action<T> action, GameObject observer = null) => Register(key, action as Action<object> ?? (value => action((T)value)), observer);

        /// <summary>
        /// Unknown keys are ignored. Delegate subtraction removes one matching occurrence, and
        /// removing an action that was never added leaves the list unchanged.
        /// </summary>
        public static void UnRegister(string key, System.Action action)
        {
            if (Container.TryGetValue(key, out var wrap))
            {
                wrap.Remove(action);
            }
        }

        public static void UnRegister(string key, Action<object> action)
        {
            if (Container.TryGetValue(key, out var wrap))
            {
                wrap.Remove(action);
            }
        }

        /// <summary>
        /// Does nothing for an unknown key. The ?. operator covers the null left after the last
        /// listener is removed.
        /// </summary>
        public static void Invoke(string key)
        {
            if (Container.TryGetValue(key, out var wrap))
            {
                wrap.Actions?.Invoke();
            }
        }

        /// <summary>
        /// The value is boxed to object for ArgActions, so every object-argument listener under the
        /// key gets the same box. For example, Invoke("PanelMove", true) hands the boxed true to
        /// each listener.
        /// </summary>
        public static void Invoke<T>(string key, T value)
        {
            if (Container.TryGetValue(key, out var wrap))
            {
                wrap.ArgActions?.Invoke(value);
            }
        }

        /// <summary>
        /// Both delegates start as null and return to null once their last listener is removed.
        /// </summary>
        private class Wrap
        {
            public System.Action Actions;
            public Action<object> ArgActions;

            public void Add(System.Action action) => this.Actions += action;
            public void Add(Action<object> action) => this.ArgActions += action;

            public void Remove(System.Action action) => this.Actions -= action;
            public void Remove(Action<object> action) => this.ArgActions -= action;
        }

        /// <summary>
        /// There is at most one per observer GameObject, because Watch reuses a component found by
        /// TryGetComponent. It only records which key and delegate pairs to undo; the registration
        /// itself happens in GlobalEvent.Register.
        /// </summary>
        private class ObserveReleaser : MonoBehaviour
        {
            private Dictionary<string, List<System.Action>> receiveKeys = new Dictionary<string, List<System.Action>>();
            private Dictionary<string, List<Action<object>>> argReceiveKeys = new Dictionary<string, List<Action<object>>>();

            public static void Watch(GameObject observer, string key, System.Action action)
            {
                if (!observer.TryGetComponent(out ObserveReleaser releaser))
                {
                    releaser = observer.AddComponent<ObserveReleaser>();
                }

                releaser.WatchImpl(key, action);
            }

            public static void Watch(GameObject observer, string key, Action<object> action)
            {
                if (!observer.TryGetComponent(out ObserveReleaser releaser))
                {
                    releaser = observer.AddComponent<ObserveReleaser>();
                }

                releaser.WatchImpl(key, action);
            }

            /// <summary>
            /// Keeps a list per key, so a duplicate registration is recorded twice and later
            /// removed twice, matching the two occurrences in the Wrap.
            /// </summary>
            public void WatchImpl(string key, System.Action action)
            {
                if (!this.receiveKeys.TryGetValue(key, out var actions))
                {
                    actions = new List<System.Action>(4);
                    this.receiveKeys.Add(key, actions);
                }

                actions.Add(action);
            }

            public void WatchImpl(string key, Action<object> action)
            {
                if (!this.argReceiveKeys.TryGetValue(key, out var actions))
                {
                    actions = new List<Action<object>>(4);
                    this.argReceiveKeys.Add(key, actions);
                }

                actions.Add(action);
            }

            /// <summary>
            /// Runs when the observer is destroyed and removes every recorded delegate from
            /// GlobalEvent, so listeners tied to this GameObject no longer fire after it is gone.
            /// </summary>
            private void OnDestroy()
            {
                foreach (var keyAndActions in this.receiveKeys)
                {
                    foreach (var action in keyAndActions.Value)
                    {
                        GlobalEvent.UnRegister(keyAndActions.Key, action);
                    }
                }

                foreach (var keyAndActions in this.argReceiveKeys)
                {
                    foreach (var action in keyAndActions.Value)
                    {
                        GlobalEvent.UnRegister(keyAndActions.Key, action);
                    }
                }
            }
        }
    }
}
