/*
 * On click, sends the receiver a parameter to hide the notification message; the inherited string
 * arg is not used.
 */
using ScreenGame;
using Trigger;
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    public class UIHideNotificationTrigger : UIButtonStringTrigger
    {
        protected override void Trigger()
        {
            var param = new ParamHideNotificationMessage();
            Receiver.Trigger(param);
        }
    }
}
