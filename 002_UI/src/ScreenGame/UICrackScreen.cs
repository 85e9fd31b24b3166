/*
 * Drives a dark crack view. Dragging moves a light mask inside a fixed box and widens and tilts it
 * the further it moves sideways. Lighting a match and picking up a hidden item both depend on the
 * equipped item or on where the mask sits. Opening the screen marks it as entered.
 */
using System.Collections;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using GameDataEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ScreenGame
{
    public class UICrackScreen : UIScreen
    {
        public const int ScreenId = 10414;

        public const string Key_Entered = "Key_Entered";
        
        [SerializeField] Button _fireButton;
        /// <summary>
        /// Raises the drag events; _lightMaskRect is the rect that is moved, resized and rotated.
        /// </summary>
        [SerializeField] UIDrag _lightMask;
        [SerializeField] RectTransform _lightMaskRect;
        [SerializeField] float _sizeXScale;
        [SerializeField] float _sizeYScale;
        [SerializeField] float _rotationScale;
        [SerializeField] private Button _itemPickupButton;

        private Vector2 _defaultMaskSizeDelta;
        private Vector2 _screenCenterPosition;

        private Coroutine _fireProcess;
        
        private const int MatchItemId = 11601;
        
        private const int PickupItemId = 12101;

        private const float MovingRangeX = 450.0f;
        private const float MovingRangeMinY = 10.0f;
        private const float MovingRangeMaxY = 210.0f;
        
        protected override void OnAwake()
        {
            _fireButton.onClick.AddListener(OnFireButton);
            _lightMask.OnDragEvent += OnDrag;
            // Cached before any drag, so each drag recomputes the size from the original instead
            // of adding to the last one.
            _defaultMaskSizeDelta = _lightMaskRect.sizeDelta;
            _screenCenterPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
            _itemPickupButton.onClick.AddListener(OnItemPickupButton);
        }

	    protected override void OnOpened()
	    {
		    Data.SetFlag(Key_Entered);
	    }

	    private void OnFireButton()
        {
	        // Not cleared after FireProcess, so once it has started the fire button does nothing
	        // more on this instance.
	        if (_fireProcess != null) return;
	        
	        // Without the match equipped, the press is ignored and no message is shown.
	        if (Main.MainController.EquipItemId == MatchItemId)
	        {
		        _fireProcess = StartCoroutine(FireProcess());
	        }
        }

        private IEnumerator FireProcess()
        {
	        GlobalEvent.Invoke(Main.MainEvent.GlobalCloseItemList);
	        
	        SingletonMonoBehaviour<SoundManager>.I.Se.Play("fire03_a", 0.4f);
	        yield return new WaitForSeconds(1.0f);
	        
	        // State 1 is applied only after the one-second wait that follows the sound.
	        StateChangeRequest(1, true);
        }
        
        private void OnDrag(PointerEventData e)
        {
	        var position = _lightMaskRect.anchoredPosition;
	        // PointerEventData.delta is movement since the last event in screen pixels, added
	        // straight to the anchored position.
	        position += e.delta;
	        // Clamps x to the range -450 to 450.
	        if (position.x < -MovingRangeX)
	        {
		        position.x = -MovingRangeX;
	        }
	        else if (position.x > MovingRangeX)
	        {
		        position.x = MovingRangeX;
	        }

	        // Clamps y to the range 10 to 210; for example, a drag ending at y = 250 is held at
	        // 210.
	        if (position.y < MovingRangeMinY)
	        {
		        position.y = MovingRangeMinY;
	        }
	        else if (position.y > MovingRangeMaxY)
	        {
		        position.y = MovingRangeMaxY;
	        }
	        
	        _lightMaskRect.anchoredPosition = position;
	        
	        // Growth depends only on horizontal distance from x = 0; vertical position does not
	        // change the size.
	        var distanceX = Mathf.Abs(position.x);
	        var size = new Vector2(_defaultMaskSizeDelta.x, _defaultMaskSizeDelta.y);
	        size.x += distanceX * _sizeXScale;
	        size.y += distanceX * _sizeYScale;
	        _lightMaskRect.sizeDelta = size;
	        
	        var sign = _lightMaskRect.anchoredPosition.x > 0;
	        // Tilt grows with |x| up to 45 degrees, and its sign follows the side. For example,
	        // with _rotationScale 0.2, x = -300 gives min(60, 45) = 45, negated to -45, while x =
	        // 100 gives 20.
	        var rotationZ = Mathf.Min(distanceX * _rotationScale, 45.0f) * (sign ? 1 : -1);
	        _lightMaskRect.localRotation = Quaternion.Euler(0.0f, 0.0f, rotationZ);
        }

        private void OnItemPickupButton()
        {
	        var item = new GDEItemData(PickupItemId.ToString());
	        // An item that is already picked ends the handler, so the item can be taken only once.
	        if (item.IsPicked) return;
	        
            // The item counts as lit when the button's anchored position is closer to the mask's
            // anchored position than the mask's original width; both are anchor-relative values,
            // not screen coordinates.
            if (Vector2.Distance(_itemPickupButton.GetComponent<RectTransform>().anchoredPosition, _lightMaskRect.anchoredPosition) < _defaultMaskSizeDelta.x)
            {
	            var consumeItem = new GDEItemData(MatchItemId.ToString());
	            // The match is consumed in the same step as the pickup.
	            GlobalEvent.Invoke(Main.MainEvent.GlobalConsumeItem, consumeItem);
	            GlobalEvent.Invoke(Main.MainEvent.GlobalPickupItem, item);
	            _itemPickupButton.gameObject.SetActive(false);
            }
        }
    }
}
