/*
 * Opens the option menu over the title at Popup1 depth, waits until that container finalizes, then
 * sets Trigger.Next to return to the idle state.
 */
using System.Collections;
using Garrotra.Logics;
using UI.Option;
using UnityEngine;

namespace UI.Title
{
    public class OptionState : BaseState
    {
        protected override void OnStart()
        {
            this.Owner.StartCoroutine(this.Process());
        }


        private IEnumerator Process()
        {
            var container = SingletonMonoBehaviour<UIContainerManager>.I.Create(PathMap.Resource_UIOptionContainer, UIDepth.Popup1);
            yield return container.WaitFinalized();

            this.Manager.SetTrigger(Trigger.Next);
        }
    }
}
