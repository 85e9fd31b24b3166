/*
 * Final state of the item detail machine; entering it closes the container.
 */
using Garrotra.Logics;
using UnityEngine;

namespace UI.ItemDetail
{
	public class CloseState : State<UIItemDetailStateManager, UIItemDetailContainer>
	{
		protected override void OnStart()
		{
			Owner.Close();
		}
	}

}
