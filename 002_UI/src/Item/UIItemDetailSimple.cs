/*
 * Base detail view that sets the item's icon through AssetLoader and its localized name. The
 * message and mix views build on it by calling base.OnSetup first.
 */
using App;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Item
{
    /// <summary>
    /// 素朴な表示だけのアイテム
    /// </summary>
    public class UIItemDetailSimple : UIItemDetail
    {
        [SerializeField] private Image _icon;
        [SerializeField] private TextMeshProUGUI _name;

        protected override void OnSetup()
        {
            _icon.sprite = AssetLoader.LoadItemIcon(Data);
            _name.text = TextStringHelper.Get(Data.Name);
        }
    }
}
