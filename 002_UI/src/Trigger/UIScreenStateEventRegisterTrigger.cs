/*
 * At Awake, registers a callback with the receiver. The callback keeps this object active only
 * while the screen state equals _state.
 */
using ScreenGame;
using UnityEngine;

namespace Trigger
{
    public class UIScreenStateEventRegisterTrigger : Trigger.UITrigger
    {
        [SerializeField]
        private int _state;

        protected override void OnAwake()
        {
            var param = new ParamScreenStateChangeState();
            param.OnChange = OnChangeState;
            Receiver.Trigger(param);
        }

        private void OnChangeState(int state)
        {
            gameObject.SetActive(_state == state);
        }
    }
}
