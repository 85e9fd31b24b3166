/*
 * Stores a state machine's transitions as from-state and trigger pairs mapped to a target state.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garrotra.Logics
{
    public class TransitionMap
    {
        public void Define(State from, State to, System.Enum trigger)
        {
            if (!_transitions.ContainsKey(from))
            {
                _transitions[from] = new Dictionary<System.Enum, State>();
            }
            // Defining the same from-state and trigger again replaces the earlier target.
            _transitions[from][trigger] = to;
        }

        public State Transition(State from, System.Enum trigger)
        {
            // Null means no transition is defined.
            if (!_transitions.ContainsKey(from) || !_transitions[from].ContainsKey(trigger)) { 
                return null; }
            return _transitions[from][trigger];
        }

        public State First()
        {
            // With nothing defined, the default pair gives a null key.
            return _transitions.FirstOrDefault().Key;
        }

        Dictionary<State, Dictionary<System.Enum, State>> _transitions = new Dictionary<State, Dictionary<System.Enum, State>>();
    }
}
