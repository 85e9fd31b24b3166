/*
 * Opens a tweet composer via Application.OpenURL, with the message and URL percent-escaped as
 * query parameters.
 */
using UnityEngine;

namespace Share
{
	/// <summary>
	/// シェアマネージャー
	/// </summary>
	public static class ShareManager
	{
		/// <summary>
		/// シェアする
		/// </summary>
		public static void Share(string msg, string url)
		{
			Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(msg) + "&url=" + System.Uri.EscapeDataString(url));
		}
	}
}
