/*
 * Runs the child UIScenarios one after another. Awake initializes all of them in hierarchy order,
 * which hides them. Play starts each one with the previous result's Arg, hides the previous one
 * once the new one has opened, and waits for it to finish.
 */
using System.Collections;
using UnityEngine;

namespace Scenario
{
    public class UIScenarioManager : MonoBehaviour
    {
        private void Awake()
        {
            _scenarios = GetComponentsInChildren<UIScenario>();
            foreach (var scenario in _scenarios)
            {
                scenario.Initialize();
            }
        }

        public IEnumerator Play()
        {
            // The first scenario gets the Arg of a fresh ScenarioMessage.
            var message = new ScenarioMessage();
            UIScenario prevUIScenario = null;
            for (var i = 0; i < _scenarios.Length; i++)
            {
                var scenario = _scenarios[i];
                scenario.Play(message.Arg);
                yield return scenario.WaitOpened();
                
                // Null on the first pass; the last scenario stays active after Play ends.
                prevUIScenario?.SetActive(false);
                
                yield return scenario.WaitFinished();
                prevUIScenario = scenario;
                message = scenario.ResultMessage;
            }
        }

        private UIScenario[] _scenarios;
    }
}
