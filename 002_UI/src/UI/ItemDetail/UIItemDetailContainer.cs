/*
 * Holds the detail popup's parts and the item data it shows. ChangeData swaps the data and raises
 * OnChangeRequest, which the idle state uses to rebuild the view.
 */
using System;
using Item;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ItemDetail
{
	public class UIItemDetailContainer : UIStateContainer<UIItemDetailStateManager, UIItemDetailContainer>
	{
		public event Action OnChangeRequest;
		[SerializeField]
		public Transform ItemParent;
		[SerializeField]
		public GameObject UI;
		[SerializeField]
		public RectMask2D Mask;
		public GameDataEditor.GDEItemData Data;
		
		public void ChangeData( GameDataEditor.GDEItemData data )
		{
			Data = data;
			OnChangeRequest?.Invoke();
		}

		public static string CreateAssetPath( string prefabName )
		{
			return "Prefabs/UI/Item/" + prefabName;
		}
	}
}
