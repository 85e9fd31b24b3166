/*
 * Fade overlay container with separate in and out transitions; SetDuration sets both durations,
 * the in duration first.
 */
using Garrotra.Logics;
using UI.Transition;
using UnityEngine;

namespace UI.Main
{
	public class UIFadeContainer : UIContainer
	{
		[SerializeField]
		private UIFadeTransition _in;
		[SerializeField]
		private UIFadeTransition _out;

		public void SetDuration( float inDuration, float outDuration )
		{
			_in.SetDuration( inDuration );
			_out.SetDuration( outDuration );
		}
	}
}
