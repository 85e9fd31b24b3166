/*
 * Plays the opening scenario. Play yields the scenario manager's enumerator, so a coroutine that
 * runs it waits until the scenario finishes.
 */
using System.Collections;
using Scenario;
using UnityEngine;

namespace UI.Title
{
    public class UIOpeningContainer : UIContainer
    {
        [SerializeField] private UIScenarioManager _uiScenarioManager = default;


        // ---------------------------------------------------------
        public IEnumerator Play()
        {
            yield return this._uiScenarioManager.Play();
        }
    }
}
