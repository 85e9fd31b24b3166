/*
 * Picks the vise screen's state from flags in its own screen data. State 1 means a driver has been
 * set by UIViseUpScreen, state 2 means the drop animation is running, and state 3 means the item
 * has dropped. The animation starts either from the play button or automatically in OnStart when
 * Key_RequireItemDropAnimation is still set. When it finishes, it swaps that flag for
 * Key_ItemDroped, so the next visit goes straight to state 3. The pickup button hands the set
 * driver back as an item.
 */
using System.Collections;
using DG.Tweening;
using GameDataEditor;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace ScreenGame
{
    public class UIViseScreen : UIScreen
    {
        public const string Key_RequireItemDropAnimation = "Key_RequireItemDropAnimation";
        public const string Key_ItemDroped = "Key_ItemDroped";
        public const string Key_IsSetDriver = "Key_IsSetDriver";

        public const int ScreenId = 10520;

        public const int DriverItemId = 11001;
        
        [SerializeField]
        private Image[] _animationImages;

        [SerializeField]
        private float _snapTime;

        [SerializeField]
        private Image _animationTotte;

        [SerializeField]
        private RectTransform _totteDropTo;

        [SerializeField]
        private float _totteDropDuration;

        [SerializeField]
        private RectTransform _totteRotateTo;
        
        [SerializeField]
        private float _totteRotateDuration;

        [SerializeField]
        private Button _driverPickUpButton;

        [SerializeField]
        private Button _playAnimButton;

        private Coroutine _itemPickupProcess;

        protected override void OnStart()
        {
            _driverPickUpButton.gameObject.SetActive(Data.HasFlag(Key_IsSetDriver));
            _driverPickUpButton.onClick.AddListener(OnDriverPickup);
            _playAnimButton.onClick.AddListener(OnPlayAnimButton);
            var requireAnim = Data.HasFlag(Key_RequireItemDropAnimation);
            var itemDroped = Data.HasFlag(Key_ItemDroped);
            var setDriver = Data.HasFlag(Key_IsSetDriver);
            
            // The flags are checked in priority order. A finished drop wins over a pending
            // animation, which wins over a set driver; with no flag the state is left as it is.
            if (itemDroped)
            {
                StateChangeRequest(3);
            }
            else if (requireAnim)
            {
                StateChangeRequest(2);

                // Also runs an animation that was requested but not finished, including one that
                // UIViseUpScreen flagged just before switching here.
                _itemPickupProcess = StartCoroutine(ItemPickupProcess());
            }
            else if (setDriver)
            {
                StateChangeRequest(1);
            }
        }

        private void OnPlayAnimButton()
        {
            // Guards against a second start. _itemPickupProcess is never set back to null, so the
            // animation starts at most once for this component.
            if (Data.HasFlag(Key_RequireItemDropAnimation) == false && _itemPickupProcess == null)
            {
                Data.SetFlag(Key_RequireItemDropAnimation);
                StateChangeRequest(2);

                _itemPickupProcess = StartCoroutine(ItemPickupProcess());
            }
        }
        
        private IEnumerator ItemPickupProcess()
        {
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOn);
            
            _animationTotte.gameObject.SetActive(false);

            foreach (var image in _animationImages)
            {
                image.gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(1f);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("audiostock_141015_test1", 0.4f);
            foreach (var image in _animationImages)
            {
                image.gameObject.SetActive(true);
                // The images appear one after another, and each fades in from transparent over
                // _snapTime before the next begins.
                yield return image.DOFade(1, _snapTime).From(0f, true).WaitForCompletion();
            }

            _animationTotte.gameObject.SetActive(true);
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("259553__nicktermer__small-metal-object-fall", 0.4f);

            // The fade is not awaited; it runs alongside the drop move, which is awaited.
            _animationTotte.DOFade(1, _totteDropDuration).From(0f, true).SetEase(Ease.OutQuart);
            yield return _animationTotte.rectTransform.DOLocalMove(_totteDropTo.localPosition, _totteDropDuration).WaitForCompletion();
            // The move and the rotation run together over _totteRotateDuration, and only the
            // rotation is waited on.
            _animationTotte.rectTransform.DOLocalMove(_totteRotateTo.localPosition, _totteRotateDuration);
            yield return _animationTotte.rectTransform.DOLocalRotate(_totteRotateTo.localRotation.eulerAngles, _totteRotateDuration).WaitForCompletion();

            yield return new WaitForSeconds(1f);
            
            // The flags are swapped before cinema mode ends, so leaving during the final wait
            // still counts the item as dropped.
            Data.RemoveAttribute(Key_RequireItemDropAnimation);
            Data.AddAttribute(Key_ItemDroped, "");
            GlobalEvent.Invoke(MainEvent.GlobalCinemaModeOff);
            
            yield return new WaitForSeconds(1f);
            StateChangeRequest(3);
        }

        private void OnDriverPickup()
        {
            if (Data.HasFlag(Key_IsSetDriver))
            {
                Data.RemoveAttribute(Key_IsSetDriver);
                
                var itemData = new GDEItemData(DriverItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalPickupItem, itemData);

                // The button is hidden here because its visibility is otherwise set only in
                // OnStart.
                _driverPickUpButton.gameObject.SetActive(false);
            }
        }
    }
}
