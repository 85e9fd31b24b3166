/*
 * On click, sends the receiver a ParamScreenIdAndClearHistory whose ScreenId is the inspector-set
 * arg.
 */
using GameDataEditor;
using ScreenGame;
using UI;

namespace Trigger
{
    public class UIChangeScreenAndClearHistoryTrigger : UIButtonIntTrigger
    {
        protected override void Trigger()
        {
            var param = new ParamScreenIdAndClearHistory();
            param.ScreenId = arg;

            Receiver.Trigger(param);
        }
    }
}
