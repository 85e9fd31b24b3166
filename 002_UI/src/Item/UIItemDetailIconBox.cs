/*
 * Runs a placement puzzle on a box item. Three part items are set onto anchor buttons, and the
 * anchor chosen for each part is stored as an int attribute. A submit lever checks the placement
 * against AnswerAnchorIndexs. Tapping an empty anchor consumes the equipped part and places it
 * there, and tapping an occupied anchor returns that part to the inventory. A correct submit
 * stores Key_Unlock, which freezes the anchors and lever and reveals the open button. The pickup
 * behind it consumes the box and hands over the brush item.
 */
using DG.Tweening;
using GameDataEditor;
using Main;
using ScreenGame;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Item
{
    public class UIItemDetailIconBox : UIItemDetail
    {
        public const int ItemId = 11901;
        /// <summary>
        /// Correct anchor for each part, by Keys index: triangle on anchor 4, rect on anchor 2,
        /// circle on anchor 6.
        /// </summary>
        public static readonly int[] AnswerAnchorIndexs = new int[] {4, 2, 6};
        private static readonly Vector2 SubmitMoveFrom = new Vector2(189.0f, 108.0f);
        private static readonly Vector2 SubmitMoveTo = new Vector2(207.0f, 43.0f);

        public const string Key_Unlock = "Key_Unlock";
        public const string Key_AnchorTriangle = "Key_AnchorTriangle";
        public const string Key_AnchorRect = "Key_AnchorRect";
        public const string Key_AnchorCircle = "Key_AnchorCircle";
        
        /// <summary>
        /// Keys, PartItemIds and _parts are parallel arrays, so index i is the same part in each.
        /// An attribute value of -1, or a missing attribute, means that part is not placed.
        /// </summary>
        public static readonly string[] Keys = new[]
        {
            Key_AnchorTriangle, 
            Key_AnchorRect, 
            Key_AnchorCircle
        };
        
        public static readonly int[] PartItemIds = new[]
        {
            12901, 
            11201, 
            12001
        };
        
        [SerializeField]
        private RectTransform[] _parts = null;
        [SerializeField]
        private Button[] _anchorButtons;
        [SerializeField]
        private Button _submitButton = null;
        [SerializeField]
        private RectTransform _submitButtonRectTransfrom = null;
        [SerializeField]
        private TextMeshProUGUI _name = null;
        [SerializeField]
        private Button _openButton = null;
        [SerializeField]
        private Button _brushPickupButton = null;

        /// <summary>
        /// Non-null while the lever animation runs. OnSubmitButton ignores taps until this tween's
        /// OnComplete clears it.
        /// </summary>
        private Sequence _submitMoveTween = null;

        protected override void OnSetup()
        {
            this._name.text = TextStringHelper.Get(this.Data.Name);
            this._openButton.onClick.AddListener(OnOpenButton);
            this._brushPickupButton.onClick.AddListener(OnBrushPickupButton);
            this._submitButton.onClick.AddListener(OnSubmitButton);

            for (var i = 0; i < this._anchorButtons.Length; i++)
            {
                var index = i;
                this._anchorButtons[i].onClick.AddListener(() => this.OnClickAnchorButton(index));
            }
            
            this.UpdateUI();
            // When an unlocked box reopens, the open button shows at once and the lever is set
            // straight to its pulled position without animation.
            this._openButton.gameObject.SetActive(this.Data.HasAttributeKey(Key_Unlock));
            this._brushPickupButton.gameObject.SetActive(false);
            if (this.Data.HasAttributeKey(Key_Unlock))
            {
                this._submitButtonRectTransfrom.anchoredPosition = SubmitMoveTo;
            }
        }

        private void UpdateUI()
        {
            for (var i = 0; i < this._parts.Length; i++)
            {
                var part = this._parts[i];
                // Each part's stored anchor index picks the anchor button whose local position it
                // copies. For example, a Key_AnchorRect value of 2 moves _parts[1] onto
                // _anchorButtons[2]. _parts must not be longer than Keys.
                var value = this.Data.GetAttributeIntValue(Keys[i], -1);
                if (value == -1)
                {
                    part.gameObject.SetActive(false);
                }
                else
                {
                    part.localPosition = this._anchorButtons[value].transform.localPosition;
                    part.gameObject.SetActive(true);
                }
            }
        }

        private void OnSubmitButton()
        {
            if (this.Data.HasAttributeKey(Key_Unlock)) return;
            if (this._submitMoveTween != null) return;
            //一致してたら
            var isMatch = true;
            for (var i = 0; i < AnswerAnchorIndexs.Length; i++)
            {
                var value = this.Data.GetAttributeIntValue(Keys[i], -1);
                if (AnswerAnchorIndexs[i] != value)
                {
                    isMatch = false;
                } 
            }
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("lever");
            this._submitMoveTween = DOTween.Sequence();
            // The lever always animates from its raised to its pulled position. On a match it
            // stays there; otherwise a second step moves it back, and a second lever sound plays
            // 0.3 seconds in, ignoring time scale.
            this._submitMoveTween.Append(this._submitButtonRectTransfrom.DOAnchorPos(SubmitMoveTo, 0.2f).From(SubmitMoveFrom));
            if (isMatch)
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("key_sasu2");
                this.Data.AddAttribute(Key_Unlock);
                this._openButton.gameObject.SetActive(true);
            }
            else
            {
                this._submitMoveTween.Append(this._submitButtonRectTransfrom.DOAnchorPos(SubmitMoveFrom, 0.2f));
                DOVirtual.DelayedCall(0.3f, () => {
                    SingletonMonoBehaviour<SoundManager>.I.Se.Play("lever2");
                }, true);
            }
            this._submitMoveTween.OnComplete(() => this._submitMoveTween = null);
        }

        private void OnClickAnchorButton(int index)
        {
            if (this.Data.HasAttributeKey(Key_Unlock)) return;
            // First looks for a part already on the tapped anchor. If one is found, the tap
            // removes it; otherwise the tap tries to place the equipped item.
            var currentSettingIndex = -1;
            for (var i = 0; i < this._parts.Length; i++)
            {
                var value = this.Data.GetAttributeIntValue(Keys[i], -1);
                if (index == value)
                {
                    currentSettingIndex = i;
                    break;
                }
            }

            if (currentSettingIndex == -1)
            {
                // Only an equipped item whose id is in PartItemIds can be placed. Its index there
                // decides which attribute receives the anchor.
                for (var i = 0; i < PartItemIds.Length; i++)
                {
                    if (MainController.EquipItemId == PartItemIds[i])
                    {
                        currentSettingIndex = i;
                        break;
                    }
                }
                if (currentSettingIndex != -1)
                {
                    SingletonMonoBehaviour<SoundManager>.I.Se.Play("test_switch1");
                    var gdeItemData = new GDEItemData(PartItemIds[currentSettingIndex].ToString());
                    GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, gdeItemData);

                    this.Data.SetAttributeIntValue(Keys[currentSettingIndex], index);
                    this.UpdateUI();
                }
            }
            else
            {
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("test_switch4");
                this.Data.SetAttributeIntValue(Keys[currentSettingIndex], -1);
                var gdeItemData = new GDEItemData(PartItemIds[currentSettingIndex].ToString());
                // Removing a part gives the item back: its count is raised, UpdateGetAt is called,
                // the data is saved and the grant is announced.
                gdeItemData.Count++;
                gdeItemData.UpdateGetAt();
                GDEDataManager.Save();
                GlobalEvent.Invoke(MainEvent.GlobalGrantItem, gdeItemData);
                this.UpdateUI();
            }
        }

        private void OnOpenButton()
        { 
            SingletonMonoBehaviour<SoundManager>.I.Se.Play("last_open_k");
            this._brushPickupButton.gameObject.SetActive(true);
        }

        private void OnBrushPickupButton()
        {
            var brush = new GDEItemData(UITreeBoxUpScreen.BrushItemId.ToString());
            // The pickup only works while the item is not yet picked; the box is consumed and the
            // brush's detail screen opens in its place.
            if (!brush.IsPicked)
            {
                var iconBoxItem = new GDEItemData(ItemId.ToString());
                GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, iconBoxItem);
                
                GlobalEvent.Invoke(MainEvent.GlobalSilentPickupItem, brush);
                GlobalEvent.Invoke(MainEvent.GlobalForceOpenItemDetailUI, brush);
                
                SingletonMonoBehaviour<SoundManager>.I.Se.Play("ItemPickup");
                Destroy(this.gameObject);
            }
        }
    }
}
