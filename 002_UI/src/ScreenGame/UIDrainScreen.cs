/*
 * Runs a pickup at a drain. A hook item is fitted here or through UIDrainUpScreen, and the start
 * button then lowers a string, swaps the item images, raises the string and hands over
 * PickupItemId. Flags on Data record the hooked and picked-up stages, which OnStart restores as
 * states 1 and 2.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UnityEngine;
using UnityEngine.UI;
using Garrotra.Logics.Sounds;


namespace ScreenGame
{
    public class UIDrainScreen : UIScreen
    {
	    public const string Key_SetHook = "Key_SetHook";
	    public const string Key_ItemPickuped = "Key_ItemPickuped";
	    
	    public const int PickupItemId = 11501;

	    public const int ScreenId = 10440;
	    
        [SerializeField] private Button _moveOrSetButton;
        [SerializeField] private Button _pickupStartButton;
        [SerializeField] private Image _animString;
        [SerializeField] private Image _animPickupItem1;
        [SerializeField] private Image _animPickupItem2;
        [SerializeField] private Vector2 _animEndPosition;
        [SerializeField] private Vector2 _animUpPosition;
        [SerializeField] private float _downDuration;
        [SerializeField] private float _upDuration;
        
        private Coroutine _PickupProcess;

        

        protected override void OnStart()
        {
	        // Key_SetHook is checked first, which is why PickupProcess removes it before adding
	        // Key_ItemPickuped.
	        if (Data.HasFlag(Key_SetHook))
	        {
		        StateChangeRequest(1, true);
	        }
	        else if (Data.HasFlag(Key_ItemPickuped))
	        {
		        StateChangeRequest(2, true);
	        }

	        _moveOrSetButton.onClick.AddListener(OnMoveOrSetButton);
	        _pickupStartButton.onClick.AddListener(OnButton);
	        
	        // Kept hidden until the string reaches the bottom in PickupProcess.
	        _animPickupItem1.gameObject.SetActive(false);
        }

        private void OnMoveOrSetButton()
        {
	        // Uses the same NeedItemId as UIDrainUpScreen, so the hook can be fitted from either
	        // screen.
	        if (Main.MainController.EquipItemId == UIDrainUpScreen.NeedItemId)
	        {
		        var useItem = new GDEItemData(UIDrainUpScreen.NeedItemId.ToString());
		        GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, useItem);
		        Data.SetFlag(Key_SetHook);
		        StateChangeRequest(1, true);
	        }
	        else
	        {
		        // Without the item, this button moves to screen 10441 instead.
		        var changeScreenId = 10441;
		        SingletonMonoBehaviour<UIScreenManager>.I.ChangeScreen(changeScreenId, true);
	        }
        }
        
        private void OnButton()
        {
	        // Blocks a second run while one is playing; it is cleared at the end.
	        if (_PickupProcess != null) return;
	        
	        _PickupProcess = StartCoroutine(PickupProcess());
        }

        private IEnumerator PickupProcess()
        {
	        GlobalEvent.Invoke(Main.MainEvent.GlobalCinemaModeOn);
	        _animPickupItem1.gameObject.SetActive(false);
	        yield return _animString.rectTransform.DOAnchorPos(_animEndPosition, _downDuration).WaitForCompletion();
	        yield return new WaitForSeconds(0.5f);
	        SingletonMonoBehaviour<SoundManager>.I.Se.Play("288931__samplemaker__cutlery-down1", 0.4f);
	        _animPickupItem1.gameObject.SetActive(true);
	        // Start and end alpha are both 1, so item 1 stays opaque while item 2 fades to 0 over
	        // 0.1 seconds.
	        _animPickupItem1.DOFade(1.0f, 0.1f).From(1.0f);
	        _animPickupItem2.DOFade(0.0f, 0.1f);
	        yield return new WaitForSeconds(1.0f);
	        yield return _animString.rectTransform.DOAnchorPos(_animUpPosition, _upDuration).WaitForCompletion();
	        yield return new WaitForSeconds(1.0f);
	        
	        // Removing Key_SetHook before adding Key_ItemPickuped keeps OnStart from choosing
	        // state 1 on later visits.
	        Data.RemoveAttribute(Key_SetHook);
	        Data.AddAttribute(Key_ItemPickuped, "");

	        // This id, 11501, is also UIDrawerScreen.HandleItemId.
	        var item = new GDEItemData(PickupItemId.ToString());
	        GlobalEvent.Invoke(Main.MainEvent.GlobalPickupItem, item);
	        
	        GlobalEvent.Invoke(Main.MainEvent.GlobalCinemaModeOff);
	        
	        StateChangeRequest(2, true);

	        _PickupProcess = null;
        }
    }
}
