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
            var c = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIGameOverContainer>(PathMap.Resource_UIGameOverContainer, UIDepth.Popup5);
            c.OneBeforeScreenId = _oneBeforeScreenId;
        }
    }
}
