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
		}
	}
}
