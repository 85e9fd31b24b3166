/*
 * Drives the item list while it is open: it toggles the panel, rebuilds thumbnails from the owned
 * items, tracks the focused thumbnail and manages one item detail popup. Handlers are registered
 * in SetupCallback and removed in ResetCallback. ResetCallback runs when the state finishes or
 * when the container raises OnFinalizeEvent. A click on a thumbnail focuses it and sets
 * MainController.EquipItemId; a second click on the same thumbnail opens the popup or switches it
 * to that item. Pickups and grants rebuild every thumbnail, while consuming an item removes its
 * thumbnail only once the count reaches zero.
 */
using System.Collections.Generic;
using System.Linq;
using Item;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UI.ItemDetail;
using UnityEngine;

namespace UI.ItemList
{
	public class IdleState : State<UIItemListStateManager, UIItemListContainer>
	{
		/// <summary>
		/// Thumbnails in display order. ForceOpenItemDetail and ConsumeItem search this list by
		/// item id.
		/// </summary>
		private List<UIItemThumbnail> _uiItems = new List<UIItemThumbnail>( 8 );
		/// <summary>
		/// Whether the panel is shown; this value is sent with every ItemListMove event.
		/// </summary>
		private bool _isActive;
		private UIItemThumbnail _prefab;
		/// <summary>
		/// Focused thumbnail; clicking it again opens the detail popup instead of only focusing it.
		/// </summary>
		private UIItemThumbnail _preClickItem;
		/// <summary>
		/// The one detail popup this state owns, or null. While it is open, it is reused through
		/// ChangeData.
		/// </summary>
		private UIItemDetailContainer _uiItemDetail;

		protected override void OnStart()
		{
			SetupCallback();
			_isActive = false;
			GlobalEvent.Invoke( "ItemListMove", _isActive );
			_prefab = Resources.Load<UIItemThumbnail>( PathMap.Resource_UIItemThumbnail );

			// Detail prefabs of every owned item are queued for background caching at start, so
			// later popups can find them in the shared cache.
			foreach ( var itemData in App.DataHelper.GetHasItems() )
			{
				Owner.AddCacheLoadRequest( itemData.DetailPrefabName );
			}
		}

		protected override void OnFinish()
		{
			ResetCallback();
			CloseItemDetail();
		}

		private void SetupCallback()
		{
			GlobalEvent.Register( "ItemButton", ItemButton );
			GlobalEvent.Register( "UIItemThumbnail", ClickThumbnail );
			GlobalEvent.Register( MainEvent.GlobalChangeScreen, ForceClose );
			GlobalEvent.Register( MainEvent.GlobalCinemaModeOn, ForceClose );
			GlobalEvent.Register( MainEvent.GlobalCloseItemList, ForceClose );
			GlobalEvent.Register( MainEvent.GlobalOpenItemList, ForceOpen );
			GlobalEvent.Register<object>( MainEvent.GlobalPickupItem, OnPickupItem );
			GlobalEvent.Register<object>( MainEvent.GlobalSilentPickupItem, OnPickupItem );
			GlobalEvent.Register<object>( MainEvent.GlobalGrantItem, OnGrantItem );
			GlobalEvent.Register<object>( MainEvent.GlobalConsumeItem, ConsumeItem );
			GlobalEvent.Register<object>( MainEvent.GlobalForceOpenItemDetailUI, ForceOpenItemDetail );
			GlobalEvent.Register( MainEvent.GlobalCloseItemDetailUI, CloseItemDetail );
			Owner.OnFinalizeEvent += OnFinalize;
		}

		private void ResetCallback()
		{
			GlobalEvent.UnRegister( "ItemButton", ItemButton );
			GlobalEvent.UnRegister( "UIItemThumbnail", ClickThumbnail );
			GlobalEvent.UnRegister( MainEvent.GlobalChangeScreen, ForceClose );
			GlobalEvent.UnRegister( MainEvent.GlobalCinemaModeOn, ForceClose );
			GlobalEvent.UnRegister( MainEvent.GlobalCloseItemList, ForceClose );
			GlobalEvent.UnRegister( MainEvent.GlobalOpenItemList, ForceOpen );
			GlobalEvent.UnRegister( MainEvent.GlobalPickupItem, OnPickupItem );
			GlobalEvent.UnRegister( MainEvent.GlobalSilentPickupItem, OnPickupItem );
			GlobalEvent.UnRegister( MainEvent.GlobalGrantItem, OnGrantItem );
			GlobalEvent.UnRegister( MainEvent.GlobalConsumeItem, ConsumeItem );
			GlobalEvent.UnRegister( MainEvent.GlobalForceOpenItemDetailUI, ForceOpenItemDetail );
			GlobalEvent.UnRegister( MainEvent.GlobalCloseItemDetailUI, CloseItemDetail );
			Owner.OnFinalizeEvent -= OnFinalize;
		}

		private void ItemButton()
		{
			// Each press flips the panel open or shut, rebuilds the thumbnails and closes any open
			// detail popup.
			_isActive = !_isActive;
			GlobalEvent.Invoke( "ItemListMove", _isActive );

			ResetThumbnail();

			CloseItemDetail();

			// Random.Range(0f, 100f) <= 20 holds on about one close in five. So a full GC and an
			// asset unload run only on some closes, and never on opens.
			if ( _isActive == false && Random.Range( 0f, 100f ) <= 20 )
			{
				System.GC.Collect();
				Resources.UnloadUnusedAssets();
			}
		}

		private void ResetThumbnail()
		{
			// Unity's Destroy takes effect at the end of the frame; the list is cleared right
			// away, so _uiItems only ever refers to new thumbnails.
			foreach ( Transform item in Owner.ItemParent )
			{
				Object.Destroy( item.gameObject );
			}

			_uiItems.Clear();

			// Thumbnails are laid out in ascending GetAt order, and each item's detail prefab is
			// queued for caching.
			foreach ( var item in App.DataHelper.GetHasItems().OrderBy( value => value.GetAt ) )
			{
				Owner.AddCacheLoadRequest( item.DetailPrefabName );

				var uiItem = Object.Instantiate( _prefab, Owner.ItemParent );
				uiItem.Setup( item );
				_uiItems.Add( uiItem );
			}
		}

		private void ClickThumbnail( object value )
		{
			// The thumbnail passes itself as the event argument.
			var uiItem = (UIItemThumbnail) value;
			var data = new GameDataEditor.GDEItemData( uiItem.Data.Id.ToString() );
			// Same thumbnail clicked twice: if the popup already shows this item, nothing happens.
			// Otherwise the notification is hidden, a sound plays, and the popup is updated or
			// created.
			if ( _preClickItem != null && _preClickItem.Data.Id == data.Id )
			{
				if ( _uiItemDetail != null &&
				     _uiItemDetail.Data.Id == data.Id )
				{
					return;
				}

				SingletonMonoBehaviour<ScreenGame.UIScreenManager>.I.HideNotification();

				SingletonMonoBehaviour<SoundManager>.I.Se.Play( "audiostock_21016_normarize1",0.4f, false);

				if ( _uiItemDetail != null )
				{
					_uiItemDetail.ChangeData( data );
				}
				else
				{
					_uiItemDetail = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIItemDetailContainer>(
						PathMap.Resource_UIItemDetailContainer, UIDepth.Popup2, InsertType.Default );
					_uiItemDetail.Data = data;
				}
				return;
			}

			// A different thumbnail: focus moves to it and it becomes the equipped item, without
			// opening the popup.
			if ( _preClickItem != null )
			{
				_preClickItem.SetFocus( false );
			}

			SingletonMonoBehaviour<SoundManager>.I.Se.Play( "item_select1411",0.4f, false);

			_preClickItem = uiItem;
			_preClickItem.SetFocus( true );
			MainController.EquipItemId = _preClickItem.Data.Id;
		}

		private void ForceOpenItemDetail( object value )
		{
			// Opens the popup from outside the list. First throws if no thumbnail has this id, so
			// the list must already contain the item.
			var data = (GameDataEditor.GDEItemData) value;

			SingletonMonoBehaviour<ScreenGame.UIScreenManager>.I.HideNotification();

			if ( _uiItemDetail != null )
			{
				_uiItemDetail.ChangeData( data );
			}
			else
			{
				_uiItemDetail = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIItemDetailContainer>(
					PathMap.Resource_UIItemDetailContainer, UIDepth.Popup2, InsertType.Default );
				_uiItemDetail.Data = data;
			}

			if ( _preClickItem != null )
			{
				_preClickItem.SetFocus( false );
			}

			_preClickItem = _uiItems.First( uiItem => uiItem.Data.Id == data.Id );
			_preClickItem.SetFocus( true );
			MainController.EquipItemId = data.Id;
		}

		private void ForceClose()
		{
			// Hides the panel and clears the equipped item; it does not itself close the detail
			// popup.
			_isActive = false;
			GlobalEvent.Invoke( "ItemListMove", false );
			MainController.EquipItemId = 0;
		}

		private void ForceOpen()
		{
			// Rebuilds before showing, so the panel opens with the current items.
			ResetThumbnail();
			_isActive = true;
			GlobalEvent.Invoke( "ItemListMove", true );
			MainController.EquipItemId = 0;
		}

		/// <summary>
		/// Pickups, silent pickups and grants all rebuild the whole list rather than adding one
		/// thumbnail.
		/// </summary>
		private void OnPickupItem( object obj )
		{
			ResetThumbnail();
		}

		private void OnGrantItem( object obj )
		{
			ResetThumbnail();
		}

		private void ConsumeItem( object arg )
		{
			GameDataEditor.GDEItemData item;

			// The argument may be a plain int id or a data object; an int is turned into a data
			// object from its id string.
			if ( arg is int )
			{
				item = new GameDataEditor.GDEItemData( ( (int) arg ).ToString() );
			}
			else
			{
				item = (GameDataEditor.GDEItemData) arg;
			}

			// item.Count is read only after this call.
			App.DataHelper.ConsumeItem( item );

			var removeItem = _uiItems.FirstOrDefault( value => value.Data.Id == item.Id );
			if ( removeItem != null )
			{
				// The thumbnail leaves the list and is destroyed only when the count reaches zero.
				if ( item.Count <= 0 )
				{
					_uiItems.Remove( removeItem );
					Object.Destroy( removeItem.gameObject );
					// Consuming the last unit of the equipped item resets EquipItemId to 0, the
					// same value ForceClose uses.
					if ( MainController.EquipItemId == item.Id )
					{
						MainController.EquipItemId = 0;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when no popup is open. Otherwise it closes the popup and drops the
		/// reference, so the next open creates a new one.
		/// </summary>
		private void CloseItemDetail()
		{
			if ( _uiItemDetail != null )
			{
				_uiItemDetail.Close();
				_uiItemDetail = null;
			}
		}

		/// <summary>
		/// Runs the same cleanup as OnFinish when the container raises OnFinalizeEvent.
		/// </summary>
		private void OnFinalize()
		{
			ResetCallback();
			CloseItemDetail();
		}
	}
}
