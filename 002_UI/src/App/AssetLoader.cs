/*
 * Loads item icon and thumbnail sprites from Resources and keeps them in one shared cache keyed by
 * the full resource path. The two folder prefixes keep icons and thumbnails apart in that cache,
 * and Clear empties it.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace App
{
    public static class AssetLoader
    {
        private static Dictionary<string, Sprite> _cache = new Dictionary<string, Sprite>(16);

        public static void Clear()
        {
            _cache.Clear();
        }

        /// <summary>アイコン取得</summary>
        public static Sprite LoadItemIcon(GDEItemData data)
        {
            var path = "Sprites/Item/" + data.ImageAssetName;

            Sprite sprite = null;
            // On a miss the result is stored even when Resources.Load returns null, so a missing
            // asset is not looked up again until Clear. Example: ImageAssetName "abc" is cached
            // under "Sprites/Item/abc".
            if (!_cache.TryGetValue(path, out sprite))
            {
                sprite = _cache[path] = Resources.Load<Sprite>(path);
            }

            return sprite;
        }

        /// <summary>サムネイルアイコン取得</summary>
        public static Sprite LoadItemThumbnailIcon(GDEItemData data)
        {
            var path = "Sprites/Thumbnails/" + data.ThumbnailAssetName;

            Sprite sprite = null;
            if (!_cache.TryGetValue(path, out sprite))
            {
                sprite = _cache[path] = Resources.Load<Sprite>(path);
            }

            return sprite;
        }
    }
}
