/*
 * Carries one scenario step request: an action plus a string argument.
 */
using UnityEngine;

namespace Scenario
{
    public enum ScenarioAction
    {
        Next,
    }

    public struct ScenarioMessage
    {
        public ScenarioAction Action;
        public string Arg;
    }
}
