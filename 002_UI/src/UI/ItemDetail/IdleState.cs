/*
 * Idle state of the item detail popup. While active, it listens for close, screen-change,
 * show/hide and mask events, and it rebuilds the view whenever the container's data changes.
 * Initialize destroys the children under ItemParent and looks up the detail prefab in the cache it
 * shares with the item list. It then instantiates the prefab with the current data and owner. A
 * close button press or a screen change fires Trigger.Next, which moves the machine to the close
 * state. OnFinish removes every handler OnStart added.
 */
using Item;
using Main;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using UI.ItemList;
using UnityEngine;

namespace UI.ItemDetail
{
	public class IdleState : State<UIItemDetailStateManager, UIItemDetailContainer>
	{
		protected override void OnStart()
		{
			GlobalEvent.Register( "CloseButton", CloseButton );
			GlobalEvent.Register( MainEvent.GlobalChangeScreen, ForceClose );
			GlobalEvent.Register( MainEvent.GlobalShowItemDetailUI, ShowUI );
			GlobalEvent.Register( MainEvent.GlobalHideItemDetailUI, HideUI );
			GlobalEvent.Register( MainEvent.GlobalShowMask, ShowMask );
			GlobalEvent.Register( MainEvent.GlobalHideMask, HideMask );
			Owner.OnChangeRequest += Initialize;
			Initialize();
		}

		protected override void OnFinish()
		{
			GlobalEvent.UnRegister( "CloseButton", CloseButton );
			GlobalEvent.UnRegister( MainEvent.GlobalChangeScreen, ForceClose );
			GlobalEvent.UnRegister( MainEvent.GlobalShowItemDetailUI, ShowUI );
			GlobalEvent.UnRegister( MainEvent.GlobalHideItemDetailUI, HideUI );
			GlobalEvent.UnRegister( MainEvent.GlobalShowMask, ShowMask );
			GlobalEvent.UnRegister( MainEvent.GlobalHideMask, HideMask );
			Owner.OnChangeRequest -= Initialize;
		}

		private void Initialize()
		{
			foreach ( Transform item in Owner.ItemParent )
			{
				Object.Destroy( item.gameObject );
			}

			var path = UIItemDetailContainer.CreateAssetPath( Owner.Data.DetailPrefabName );
			UIItemDetail prefab;
			if ( UIItemListContainer.DetailPrefabCache.TryGetValue( path, out prefab ) == false )
			{
				// On a cache miss the prefab is loaded synchronously and stored, so the next
				// detail for that item skips the load.
				UIItemListContainer.DetailPrefabCache[path] = prefab = Resources.Load<UIItemDetail>( path );
			}
			if ( prefab == null )
			{
				Debug.LogError( "Not found DetailPrefab. " + path );
			}

			Object.Instantiate( prefab, Owner.ItemParent ).Setup( Owner.Data, Owner );
		}

		private void CloseButton()
		{
			Manager.SetTrigger( Trigger.Next );
		}

		private void ForceClose()
		{
			Manager.SetTrigger( Trigger.Next );
		}
		
		private void ShowUI()
		{
			Owner.UI.gameObject.SetActive( true );
		}

		private void HideUI()
		{
			Owner.UI.gameObject.SetActive( false );
		}

		private void ShowMask()
		{
			Owner.Mask.enabled = true;
		}

		private void HideMask()
		{
			Owner.Mask.enabled = false;
		}
	}

}
