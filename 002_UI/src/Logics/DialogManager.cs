/*
 * Opens a system-message popup at Popup5 depth through the UI container manager and fills its
 * title, message and button labels; the OK variant passes null as the second label.
 */
using Garrotra.Logics;
using UI;
using UI.SystemMessage;
using UnityEngine;

namespace Logics
{
	/// <summary>
	/// ダイアログマネージャー
	/// </summary>
	public static class DialogManager
	{
		/// <summary>
		/// result may be null; when the container finalizes, it receives true only if
		/// container.Result is Yes.
		/// </summary>
		public static void ShowYesNoDialog(string title, string msg, string yes, string no, System.Action<bool> result)
		{
			var container = SingletonMonoBehaviour<UIContainerManager>.I.Create<UISystemMessageContainer>(PathMap.Resource_UISystemMessageContainer, UIDepth.Popup5, InsertType.Default);
			container.Setup(title, msg, yes, no);
			// 閉じたときに押されたボタンを返す
			container.OnFinalizeEvent += () => result?.Invoke(container.Result == UI.SystemMessage.Result.Yes);
		}
		
		/// <summary>
		/// OKダイアログの表示
		/// </summary>
		public static void ShowOKDialog(string title, string msg, string ok="閉じる")
		{
			// ダイアログコンテナの生成
			var container = SingletonMonoBehaviour<UIContainerManager>.I.Create<UISystemMessageContainer>(PathMap.Resource_UISystemMessageContainer, UIDepth.Popup5, InsertType.Default);
			container.Setup(title, msg, ok, null);
		}
	}
}
