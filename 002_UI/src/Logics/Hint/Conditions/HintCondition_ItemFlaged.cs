/*
 * Hint condition that is true when the item with the given id reports the flag through
 * HasAttributeKey, or when it lacks the flag if reverse is set. The item comes from the shared
 * HintParam.
 */
using GameDataEditor;

namespace Logics.Hint.Conditions
{
    public class HintCondition_ItemFlaged : HintCondition
    {
        private int _itemId;
        private string _flag;
        private bool _reverse;

        public HintCondition_ItemFlaged(int itemId, string flag, bool reverse = false)
        {
            this._itemId = itemId;
            this._flag = flag;
            this._reverse = reverse;
        }

        protected override bool CalculateImpl(HintParam param)
        {
            var item = param.GetItemData(this._itemId);
            return !this._reverse ? item.HasAttributeKey(_flag) : !item.HasAttributeKey(_flag);
        }
    }
}
