/*
 * Holds the item list panel and a static cache of detail prefabs keyed by asset path, which the
 * detail popup also reads. AddCacheLoadRequest queues paths that are neither cached nor queued. If
 * no loader is running, it starts one coroutine that loads the queued paths one at a time with
 * Resources.LoadAsync. SetVisible shows or hides the panel through its CanvasGroup.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Item;
using UI.ItemDetail;
using UnityEngine;

namespace UI.ItemList
{
	public class UIItemListContainer : UIStateContainer<UIItemListStateManager, UIItemListContainer>
	{
		[SerializeField]
		public Transform ItemParent;
		private Queue<string> _cacheLoadRequest = new(8);
		public static Dictionary<string, UIItemDetail> DetailPrefabCache = new(16);
		private Coroutine _dequeueCacheLoadRequestProcess;

		public static void CacheClear()
		{
			DetailPrefabCache.Clear();
		}

		public static IEnumerator CacheAsync( string assetPath )
		{
			if ( DetailPrefabCache.ContainsKey( assetPath ) == false )
			{
				var request = Resources.LoadAsync<UIItemDetail>( assetPath );
				yield return request;
				// Checked again after the wait, since a synchronous load in the detail popup may
				// have filled the entry meanwhile; the prefab stored first is kept.
				if ( DetailPrefabCache.ContainsKey( assetPath ) == false )
				{
					DetailPrefabCache[assetPath] = (UIItemDetail) request.asset;
				}
			}
		}

		public void SetVisible( bool visible )
		{
			var canvasGroup = GetComponent<CanvasGroup>();
			if ( visible )
			{
				canvasGroup.alpha = 1;
				canvasGroup.blocksRaycasts = true;
			}
			else
			{
				canvasGroup.alpha = 0;
				canvasGroup.blocksRaycasts = false;
			}
		}

		private IEnumerator DequeueCacheLoadRequest()
		{
			while ( _cacheLoadRequest.Any() )
			{
				var path = _cacheLoadRequest.Dequeue();
				yield return CacheAsync( path );
			}

			// Cleared once the queue is empty, so the next AddCacheLoadRequest starts a new
			// coroutine.
			_dequeueCacheLoadRequestProcess = null;
		}

		public void AddCacheLoadRequest( string prefabName )
		{
			var path = UIItemDetailContainer.CreateAssetPath( prefabName );
			if ( DetailPrefabCache.ContainsKey( path ) == false &&
			     _cacheLoadRequest.Contains( path ) == false )
			{
				_cacheLoadRequest.Enqueue( path );
			}

			if ( _dequeueCacheLoadRequestProcess == null && _cacheLoadRequest.Any() )
			{
				_dequeueCacheLoadRequestProcess = StartCoroutine( DequeueCacheLoadRequest() );
			}
		}
	}
}
