/*
 * On click, checks whether the equipped item is one of _equipItemIds. If it is, asks the receiver
 * to switch to the screen state _equipOnState; if not, sends a notification carrying
 * _textStringTag.
 */
using System.Linq;
using GameDataEditor;
using ScreenGame;
using UnityEngine;

namespace Trigger
{
    public class UIEquipBaseStateChangeOrNotiTrigger : UIButtonTrigger
    {
        /// <summary>
        /// With the default empty array, the click always sends the notification.
        /// </summary>
        [SerializeField]
        private int[] _equipItemIds = new int[0];
        [SerializeField]
        private int _equipOnState;
        [SerializeField]
        private string _textStringTag;

        protected override void Trigger()
        {
            if (_equipItemIds.Contains(Main.MainController.EquipItemId))
            {
                var param = new ParamScreenStateId();
                param.ScreenStateId = _equipOnState;
                Receiver.Trigger(param);
            }
            else
            {
                var param = new ParamNotificationMessage();
                param.MessageTextString = _textStringTag;
                Receiver.Trigger(param);
            }
        }
    }
}
