/*
 * Final state of the item list machine; entering it closes the container.
 */
using Garrotra.Logics;
using UnityEngine;

namespace UI.ItemList
{
	public class CloseState : State<UIItemListStateManager, UIItemListContainer>
	{
		protected override void OnStart()
		{
			Owner.Close();
		}
	}
}
