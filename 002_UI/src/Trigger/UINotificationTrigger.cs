/*
 * On click, asks the receiver to show a notification whose text string is the inspector-set arg.
 */
using ScreenGame;
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    public class UINotificationTrigger : UIButtonStringTrigger
    {
        protected override void Trigger()
        {
            var param = new ParamNotificationMessage();
            param.MessageTextString = arg;
            Receiver.Trigger(param);
        }
    }
}
