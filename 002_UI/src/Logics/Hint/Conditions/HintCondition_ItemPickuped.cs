/*
 * Hint condition on pickup state that takes either one item id or an array of ids. With an array
 * it is true only when every listed item reports IsPicked, and reverse negates the result in both
 * forms.
 */
using System.Linq;
using GameDataEditor;

namespace Logics.Hint.Conditions
{
    public class HintCondition_ItemPickuped : HintCondition
    {
        private int[] _itemIds;
        private int? _itemId;
        private bool _reverse;

        public HintCondition_ItemPickuped(int itemId, bool reverse = false)
        {
            _itemId = itemId;
            this._reverse = reverse;
        }

        public HintCondition_ItemPickuped(int[] itemIds, bool reverse = false)
        {
            _itemIds = itemIds;
            this._reverse = reverse;
        }

        protected override bool CalculateImpl(HintParam param)
        {
            GDEItemData item;
            // A set _itemId selects the single-id form, because the array constructor leaves it
            // null. An empty array makes All return true.
            if (_itemId.HasValue)
            {
                item = param.GetItemData(_itemId.Value);
                return !this._reverse ? item.IsPicked : !item.IsPicked;
            }

            var result = this._itemIds.All(value => param.GetItemData(value).IsPicked);
            return !this._reverse ? result : !result;
        }

        protected override void OnReset()
        {
            _itemIds = null;
            _itemId = null;
            _reverse = false;
        }
    }
}
