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

        /// <summary>
        /// Focused icons grow by 20% in X and Y; Z stays 1.
        /// </summary>
        private static readonly Vector3 ForcusIconScale = new Vector3(1.2f, 1.2f, 1f);

        public void Setup(GDEItemData data)
        {
            Data = data;
            _icon.sprite = AssetLoader.LoadItemThumbnailIcon(data);
            // Every new setup starts unfocused.
            SetForcus(false);
        }

        public void SetForcus(bool isForcus)
        {
            _frame.SetActive(isForcus);
            _icon.rectTransform.localScale = isForcus ? ForcusIconScale : Vector3.one;
        }
    }
}
