/*
 * Shared base for the title screen states, tying them to the title state manager and container.
 */
using Garrotra.Logics;

namespace UI.Title
{
	public class BaseState : State<UITitleStateManager, UITitleContainer>
	{
	}
}
