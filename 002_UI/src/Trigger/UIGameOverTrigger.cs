/*
 * On click, creates the game-over container on the UIDepth.Popup5 layer and gives it
 * _oneBeforeScreenId. It sends nothing to the receiver.
 */
using App;
using Garrotra.Logics;
using UI;
using UI.GameOver;
using UnityEngine;
using UnityEngine.UI;

namespace Trigger
{
    public class UIGameOverTrigger : UIButtonTrigger
    {
        [SerializeField]
        private int _oneBeforeScreenId;

        protected override void Trigger()
        {
            var container = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIGameOverContainer>(PathMap.Resource_UIGameOverContainer, UIDepth.Popup5);
            container.OneBeforeScreenId = _oneBeforeScreenId;
        }
    }
}
