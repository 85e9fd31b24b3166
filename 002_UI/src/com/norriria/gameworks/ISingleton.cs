/*
 * Declares one initialization hook, OnSingletonInit, for singleton implementers.
 */
using UnityEngine;

namespace com.norriria.gameworks
{
	public interface ISingleton
	{
		void OnSingletonInit ();
	}
}
