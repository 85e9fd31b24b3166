/*
 * Title screen container that carries the chosen StartMode, which the idle state sets before
 * closing.
 */
using Garrotra.Logics;
using Title;
using UnityEngine;

namespace UI.Title
{
	public class UITitleContainer : UIStateContainer<UITitleStateManager, UITitleContainer>
	{
		public StartMode StartMode;
	}
}
