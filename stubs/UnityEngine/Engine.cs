// Stand-in for the Unity player loop: lifecycle messages by name (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy), coroutines, game time in fixed 1/60 s frames and end-of-frame destruction.
// Not Unity's code; written from the engine semantics the game relies on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        /// <summary>
        /// Every frame moves game time on by exactly 1/60 s, so time advances evenly however long a
        /// frame takes to run, whereas Unity's frame time follows the real frame rate.
        /// </summary>
        internal const float FrameTime = 1f / 60f;
        internal static float time;
        internal static int frame;

        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Action> frameHooks = new List<Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static void AddRoot(GameObject go)
        {
            if (go.sceneRef.name == null) go.sceneRef = SceneManager.CreationScene;
            roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        internal static void MoveRoot(GameObject go, int index)
        {
            roots.Remove(go);
            roots.Insert(Math.Min(index, roots.Count), go);
        }

        internal static IEnumerable<GameObject> Roots => roots.ToArray();

        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) Walk(r.transform, list);
            return list;
        }

        private static void Walk(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (var c in t.children.ToArray()) Walk(c, list);
        }

        private static IEnumerable<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject>();
            Walk(go.transform, list);
            return list;
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb && !go.isAsset) behaviours.Add(mb);
            return c;
        }

        /// <summary>Registers the behaviours of a hierarchy that was built as an asset and is now live.</summary>
        internal static void Register(GameObject go)
        {
            foreach (var o in Subtree(go))
            {
                foreach (var mb in o.components.OfType<MonoBehaviour>()) behaviours.Add(mb);
            }
        }

        /// <summary>Awake once, then OnEnable when the behaviour is enabled and not yet enabled.</summary>
        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            UpdateEnabled(mb);
        }

        internal static void UpdateEnabled(MonoBehaviour mb)
        {
            if (!mb.awoken || mb.destroyed) return;
            bool live = mb.enabled && mb.gameObject.activeInHierarchy;
            if (live && !mb.enabledState)
            {
                mb.enabledState = true;
                Send(mb, "OnEnable");
            }
            else if (!live && mb.enabledState)
            {
                mb.enabledState = false;
                Send(mb, "OnDisable");
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (var o in Subtree(go))
            {
                if (!o.activeInHierarchy) continue;
                foreach (var c in o.components.ToArray()) Awaken(c);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var o in Subtree(go))
            {
                if (o.activeInHierarchy) continue;
                foreach (var mb in o.components.OfType<MonoBehaviour>().ToArray())
                {
                    UpdateEnabled(mb);
                    foreach (var co in coroutines.Where(co => co.owner == mb)) co.finished = true;
                }
            }
        }

        internal static object Send(MonoBehaviour mb, string message)
        {
            var type = mb.GetType();
            if (!messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (method != null) break;
                }
                messages[(type, message)] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError($"{e.InnerException} (in {type.Name}.{message})");
                return null;
            }
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (Object.IsNull(obj)) return;
            if (!immediate)
            {
                if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
                return;
            }
            if (obj is GameObject go)
            {
                var all = Subtree(go).ToList();
                foreach (var o in all)
                {
                    foreach (var mb in o.components.OfType<MonoBehaviour>().ToArray()) Finish(mb);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else roots.Remove(go);
                foreach (var o in all)
                {
                    o.destroyed = true;
                    foreach (var c in o.components) c.destroyed = true;
                }
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb) Finish(mb);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                // A Transform ends up here too: it is only marked destroyed and stays on its
                // object. Unity refuses to destroy a Transform and logs an error instead.
                obj.destroyed = true;
            }
        }

        private static void Finish(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (mb.enabledState)
            {
                mb.enabledState = false;
                Send(mb, "OnDisable");
            }
            if (mb.awoken) Send(mb, "OnDestroy");
            mb.destroyed = true;
            behaviours.Remove(mb);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        private static void Step(Coroutine co)
        {
            while (true)
            {
                if (co.finished) return;
                if (Object.IsNull(co.owner) || !co.owner.gameObject.activeInHierarchy)
                {
                    co.finished = true;
                    return;
                }
                if (co.waitFrame >= frame) return;
                if (time < co.resumeAt) return;
                if (co.wait != null && co.wait.KeepWaiting) return;
                co.wait = null;
                var top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError($"{e} (in coroutine of {co.owner.GetType().Name})");
                    co.finished = true;
                    return;
                }
                bool fresh = co.fresh;
                co.fresh = false;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        co.finished = true;
                        return;
                    }
                    // A nested routine that ends on its first step still costs its caller a frame, as in Unity.
                    if (fresh) co.waitFrame = frame;
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        co.fresh = true;
                        continue;
                    case WaitForSeconds seconds:
                        co.resumeAt = time + seconds.seconds;
                        return;
                    case YieldInstruction instruction:
                        co.wait = instruction;
                        return;
                    default:
                        co.waitFrame = frame;
                        return;
                }
            }
        }

        /// <summary>One frame of game time: scene loads, Start, Update, tweens, coroutines, destruction.</summary>
        internal static void Frame()
        {
            frame++;
            time += FrameTime;
            SceneManager.ProcessPending();
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.started || !mb.awoken || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                if (Send(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
            }
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.started && mb.isActiveAndEnabled) Send(mb, "Update");
            }
            foreach (var hook in frameHooks.ToArray()) hook();
            foreach (var co in coroutines.ToArray()) Step(co);
            coroutines.RemoveAll(co => co.finished);
            while (pendingDestroy.Count > 0)
            {
                var obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                Destroy(obj, true);
            }
        }

        internal static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }
    }

    public class YieldInstruction
    {
        internal virtual bool KeepWaiting => false;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal YieldInstruction wait;
        internal int waitFrame = -1;
        internal float resumeAt;
        internal bool finished;
        internal bool fresh;

        internal override bool KeepWaiting => !finished;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => !predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        internal override bool KeepWaiting => !done;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
