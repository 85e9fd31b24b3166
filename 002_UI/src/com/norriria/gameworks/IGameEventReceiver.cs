/*
 * Internal contract that pairs event registration with its matching unregistration.
 */
using UnityEngine;

namespace com.norriria.gameworks
{
	internal interface IGameEventReceiver
	{
		void RegisterEvents ();
		void UnRegisterEvents ();
	}
}
