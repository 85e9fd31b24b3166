using UnityEngine;
namespace com.taptap.sdk
{
	/// <summary>
	/// Init creates, only once, a persistent GameObject named TapTapUnity that carries this
	/// component. Its OnForumAppear and OnForumDisappear methods forward to TapTapSDK.Instance.
	/// </summary>
	public class TapTapSDKListener : MonoBehaviour {
		
		public static volatile bool inited = false;
		public static void Init(){
			if (!inited) {
					inited = true;
					GameObject gameObject = new GameObject ();
					gameObject.name = "TapTapUnity";
					gameObject.AddComponent<TapTapSDKListener> ();
					DontDestroyOnLoad (gameObject);
			}
		}


		void OnForumAppear(){
			TapTapSDK.Instance.OnForumAppear ();
		}

		void OnForumDisappear(){
			TapTapSDK.Instance.OnForumDisappear ();
		}


	}
}
