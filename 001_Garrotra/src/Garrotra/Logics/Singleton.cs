using System;
using UnityEngine;

namespace Garrotra.Logics
{
    public static class SingletonHandler
    {
        public static void Register(Singleton value)
        {
            singletons.Add(value);
        }

        public static void Release()
        {
            foreach (var singleton in singletons)
            {
                singleton.Release();
            }
        }

        private static System.Collections.Generic.List<Singleton> singletons = new System.Collections.Generic.List<Singleton>(8);
    }

    public abstract class Singleton
    {
        public virtual void Release()
        {

        }
    }

    public abstract class Singleton<T> : Singleton where T : Singleton<T>, new()
    {
        private static T _instance;


        /// <summary>
        /// Creates the instance on the first read; later reads return the same object.
        /// </summary>
        public static T I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }

                return Singleton<T>._instance;
            }
        }

        public bool IsAlive => Singleton<T>._instance != null;

        public void Activate()
        {
        }
    }

    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
    {
        protected static T _i;

        public static T I
        {
            get
            {
                // AddComponent runs Awake on the new component at once, and Awake stores it in _i,
                // so the getter returns it right away. For CoroutineManager the object is named
                // 'CoroutineManager(DontSave)'. DontSave keeps it out of saved scenes, and
                // DontDestroyOnLoad keeps it across scene loads.
                if (SingletonMonoBehaviour<T>._i == null)
                {
                    Type type = typeof(T);
                    var gameObject = new GameObject(type.Name + "(DontSave)");
                    gameObject.AddComponent(type);
                    gameObject.hideFlags = HideFlags.DontSave;
                    DontDestroyOnLoad(gameObject);
                }

                return SingletonMonoBehaviour<T>._i;
            }
        }

        public static bool IsAlive => SingletonMonoBehaviour<T>._i != null;

        /// <summary>
        /// The first instance to wake becomes _i. A later instance of the same type destroys only
        /// its own component and leaves its GameObject in place. Subclasses that override Awake
        /// must call base.Awake to take part.
        /// </summary>
        protected virtual void Awake()
        {
            if (SingletonMonoBehaviour<T>._i == null)
            {
                SingletonMonoBehaviour<T>._i = (T)this;
            }
            else if (SingletonMonoBehaviour<T>._i != this)
            {
                UnityEngine.Object.Destroy(this);
            }
        }
    }

    public abstract class StateMachine<TManager, TOwner> : StateMachine where TManager : StateMachine<TManager, TOwner>
    {
        private TOwner _owner;

        /// <summary>
        /// Call this before CreateState. Each state copies the owner when it is created, so states
        /// made earlier keep the old value.
        /// </summary>
        public void SetOwner(TOwner owner)
        {
            this._owner = owner;
        }

        public State CreateState<TState>() where TState : State, new()
        {
            var state = new TState();
            state.Manager = this;
            state.Owner = this._owner;
            return state;
        }
    }

    public abstract class State<TManager, TOwner> : State where TManager : StateMachine<TManager, TOwner>
    {
        /// <summary>
        /// Casts the base Manager to the concrete machine type. For a state created by a different
        /// machine type, this throws InvalidCastException when read.
        /// </summary>
        public new TManager Manager => (TManager)base.Manager;
        public new TOwner Owner => (TOwner)base.Owner;
    }
}
