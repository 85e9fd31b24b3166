/*
 * Shows one item's thumbnail icon and keeps its item data for callers to read. Focus shows a frame
 * and scales the icon to 1.2 in x and y.
 */
using App;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    public class UIItemThumbnail : MonoBehaviour
    {
        public GDEItemData Data { get; private set; }

        [SerializeField] private Image _icon;
        [SerializeField] private GameObject _frame;

        private static readonly Vector3 FocusIconScale = new Vector3(1.2f, 1.2f, 1f);

        public void Setup(GDEItemData data)
        {
            Data = data;
            _icon.sprite = AssetLoader.LoadItemThumbnailIcon(data);
            // Setup ends unfocused, so a reused thumbnail drops any earlier focus.
            SetFocus(false);
        }

        public void SetFocus(bool isFocus)
        {
            _frame.SetActive(isFocus);
            _icon.rectTransform.localScale = isFocus ? FocusIconScale : Vector3.one;
        }
    }
}
