/*
 * Defines the parameter objects a trigger can pass, plus a screen base class that turns them into
 * screen-manager calls or local state changes. Trigger dispatches on the argument's runtime type.
 * Screen switches and notifications go to the UIScreenManager singleton. State requests update
 * _state and _preState and broadcast the new state through OnChangeScreenState. Listeners join
 * that event through ParamScreenStateChangeState and are called again on Enter and on every state
 * change.
 */
using System;
using GameDataEditor;
using UI;
using Operation;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using Trigger;
using UnityEngine;


namespace ScreenGame
{
    public class ParamScreenId
    {
        public int ScreenId;
    }
    
    public class ParamScreenIdAndClearHistory
    {
        public int ScreenId;
    }
    
    public class ParamNotificationMessage
    {
        public string MessageTextString;
    }
    public class ParamHideNotificationMessage
    {
        
    }
    
    public class ParamScreenStateId
    {
        public int ScreenStateId;
    }
    
    public class ParamScreenStateBack
    {
    }
    
    public class ParamScreenStateChangeState
    {
        public Action<int> OnChange;
    }
    
    [DisallowMultipleComponent]
    public class UIScreen : UIContainer , ITriggerReceiver
    {
        public GDEScreenData Data;
        
        [SerializeField]
        private int _state = 0;
        [SerializeField]
        private int _preState = 0;

        private event Action<int> OnChangeScreenState;
        
        /// <summary>
        /// The parameter classes are unrelated to one another, so at most one branch matches. An
        /// argument of any other type, including null, does nothing.
        /// </summary>
        public void Trigger(object arg = null)
        {
            //++++++++++++++++++++++
            // Long Term
            //++++++++++++++++++++++
            if (arg is ParamScreenId)
            {
                var param = (ParamScreenId)arg;
                SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(param.ScreenId);
            }
            
            if (arg is ParamScreenIdAndClearHistory)
            {
                var param = (ParamScreenIdAndClearHistory)arg;
                SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
                SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(param.ScreenId, false);
            }

            if (arg is ParamNotificationMessage)
            {
                var param = (ParamNotificationMessage)arg;
                var textString = param.MessageTextString;
                SingletonMonoBehaviour<UIScreenManager>.I.ShowNotification(TextStringHelper.Get(textString));
            }

            if (arg is ParamHideNotificationMessage)
            {
                SingletonMonoBehaviour<UIScreenManager>.I.HideNotification();
            }
            
            
            //++++++++++++++++++++
            // Screen State
            //++++++++++++++++++++
            if (arg is ParamScreenStateId)
            {
                var param = (ParamScreenStateId)arg;
                StateChangeRequest(param.ScreenStateId);
            }

            if (arg is ParamScreenStateChangeState)
            {
                var param = (ParamScreenStateChangeState)arg;
                OnChangeScreenState += param.OnChange;
                // The callback is called at once with the current state, so the listener starts in
                // sync. It stays subscribed for later changes and for every Enter.
                param.OnChange(_state);
            }

            if (arg is ParamScreenStateBack)
            {
                StateBackRequest();
            }
        }

        
        public virtual void Enter(UIScreen prevScreen)
        {
            Open();
            // Re-broadcasts the kept state on entry, so listeners match a state that was set while
            // the screen was closed.
            OnChangeScreenState?.Invoke(_state);
        }

        public virtual void Exit(UIScreen nextScreen)
        {
            Close();
        }

        public void InitializeOperation()
        {
            // Passing true includes inactive children, so hidden parts of the screen are
            // initialized too.
            var initializers = GetComponentsInChildren<IInitializable>(true);
            foreach (var initializer in initializers)
            {
                initializer.Initialize();
            }
        }
        
        protected void StateBackRequest()
        {
            // Passing false leaves _preState unchanged, so there is only one level of back. Going
            // 0 to 1 to 2 leaves _preState at 1. Back sets _state to 1, and a second back keeps it
            // at 1.
            StateChangeRequest(_preState, false);
        }

        protected void StateChangeRequest(int newState, bool updatePreState = true)
        {
            if (updatePreState)
            {
                _preState = _state;
            }
            
            _state = newState;
            OnChangeScreenState?.Invoke(_state);
        }

    }
}
