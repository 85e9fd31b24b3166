using UnityEngine;

namespace com.taptap.sdk
{
    /// <summary>
    /// Abstract pair of callbacks for when the forum view appears and disappears.
    /// </summary>
    public abstract class  TapTapCallback
    {

        public abstract void OnForumAppear();


        public abstract void OnForumDisappear();

    }

}
