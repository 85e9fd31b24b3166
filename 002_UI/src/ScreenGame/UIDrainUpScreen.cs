/*
 * Lets the player fit NeedItemId from a close-up view, then records the result on the drain screen
 * and returns there.
 */
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UIDrainUpScreen : UIScreen
    {
	    public const int NeedItemId = 11401;
	    private const int BackScreenId = 10440;
	    
	    [SerializeField] private Button _button;

	    protected override void OnStart()
	    {
		    _button.onClick.AddListener(OnButton);
	    }

	    private void OnButton()
	    {
		    if (Main.MainController.EquipItemId == NeedItemId)
		    {
			    var item = new GDEItemData(NeedItemId.ToString());
			    GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, item);
			    // Writes Key_SetHook to screen 10440's saved data, which UIDrainScreen reads in
			    // OnStart to show state 1.
			    new GDEScreenData(BackScreenId.ToString()).SetFlag(UIDrainScreen.Key_SetHook);
			    SingletonMonoBehaviour<UIScreenManager>.I.ClearScreenIdStack();
			    SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(BackScreenId, false);

		    }
		    else
		    {
			    // Any other equipped item shows text4 instead.
			    this.Trigger(new ParamNotificationMessage{MessageTextString = "text4"});
		    }
	    }
    }
}
