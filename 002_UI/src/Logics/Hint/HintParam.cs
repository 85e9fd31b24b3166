/*
 * Caches screen and item data wrappers for one evaluation, keyed by numeric id. Each wrapper is
 * built once from the decimal string of its id, so conditions in one CollectActiveHints call that
 * name the same id share it. CollectActiveHints creates a fresh instance on each call.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace Logics.Hint
{
    public class HintParam
    {
        private Dictionary<int, GDEScreenData> _screenCache = new Dictionary<int, GDEScreenData>(8);

        private Dictionary<int, GDEItemData> _itemCache = new Dictionary<int, GDEItemData>(8);

        public GDEScreenData GetScreenData(int screenId)
        {
            GDEScreenData screen;
            if (!this._screenCache.TryGetValue(screenId, out screen))
            {
                screen = this._screenCache[screenId] = new GDEScreenData(screenId.ToString());
            }

            return screen;
        }

        public GDEItemData GetItemData(int itemId)
        {
            GDEItemData item;
            if (!this._itemCache.TryGetValue(itemId, out item))
            {
                item = this._itemCache[itemId] = new GDEItemData(itemId.ToString());
            }

            return item;
        }
    }
}
