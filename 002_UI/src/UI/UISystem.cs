/*
 * Declares UISystem as a SingletonMonoBehaviour with no members of its own.
 */
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;

namespace UI
{
	public class UISystem : SingletonMonoBehaviour<UISystem>
	{
	}
}
