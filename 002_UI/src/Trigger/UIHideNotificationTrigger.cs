using ScreenGame;
using Trigger;
using UI.Common;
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
