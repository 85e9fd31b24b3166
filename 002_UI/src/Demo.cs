/*
 * Sets landscape-only autorotation, connects the TapTap forum SDK to a callback that only logs,
 * and draws one button that opens the forum. Start runs once and does the setup. OnGUI runs on
 * every GUI event and redraws the button each time.
 */
using com.taptap.sdk;
using UnityEngine;
using UnityEngine.UI;

public class Demo : MonoBehaviour {

    void Start () {
        // AutoRotation lets the device rotate, and the four flags below limit it to the two
        // landscape orientations.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        // The callback is registered before InitSDK, so it is in place from the moment the SDK
        // starts.
        TapTapSDK.Instance.SetCallback(new TapTap());
        TapTapSDK.Instance.InitSDK();
    }
	
    void Update () {
		
    }

    void OnGUI() {
        // The style is copied from the skin's button style, so raising the font to 50 changes only
        // this button.
        GUIStyle guistyle = new GUIStyle(GUI.skin.button);
        guistyle.fontSize = 50;

        if (GUI.Button(new Rect(50, 50, 300, 100),"论坛", guistyle))
        {
            TapTapSDK.Instance.OpenTapTapForum("", 1);
        }
    }
}

/// <summary>
/// A top-level type, separate from WelletecRec.TapTap. Both only log.
/// </summary>
public class TapTap: TapTapCallback
{
    public override void OnForumAppear()
    {
        Debug.Log("OnForumAppear");
    }
        
    public override void OnForumDisappear() 
    { 
        Debug.Log("OnForumDisappear");
    }
}
