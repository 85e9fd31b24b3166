/*
 * Walks the screen graph breadth-first from 10100. Its edges come from each screen record's five
 * arrow fields, the change-screen triggers in that screen's prefab JSON, and the moves listed in
 * CodeMoves. Every target must be a Screen record, and every Screen record must be reached.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
    public class MapTests
    {
        private static readonly string Resources = Path.Combine(System.AppContext.BaseDirectory, "Resources");

        /// <summary>Moves that screen classes make themselves, by their own buttons.</summary>
        private static readonly Dictionary<int, int[]> CodeMoves = new Dictionary<int, int[]>
        {
            { 10210, new[] { 10214 } }, { 10332, new[] { 10333 } }, { 10440, new[] { 10441 } }, { 20130, new[] { 30100 } }, { 20410, new[] { 10333 } },
        };

        /// <summary>
        /// The JSONPath finds both change-screen trigger types at any depth of the prefab and reads
        /// each one's arg as a screen id.
        /// </summary>
        private static IEnumerable<int> Triggers(JToken node) =>
            node.SelectTokens("$..components[?(@.type == 'Trigger.UIChangeScreenTrigger' || @.type == 'Trigger.UIChangeScreenAndClearHistoryTrigger')].fields.arg")
                .Select(t => (int)t);

        [Fact]
        public void EveryScreenIsReachedFromTheFirstByArrowsAndChangeScreenTriggers()
        {
            var data = JObject.Parse(File.ReadAllText(Path.Combine(Resources, "gde_data.json")));
            var screens = data.Properties().Where(p => (string)p.Value["_gdeSchema"] == "Screen").ToDictionary(p => int.Parse(p.Name), p => p.Value);
            var seen = new HashSet<int> { 10100 };
            var queue = new Queue<int>(seen);
            while (queue.Count > 0)
            {
                var id = queue.Dequeue();
                var prefab = JObject.Parse(File.ReadAllText(Path.Combine(Resources, "Prefabs", "UI", "Screen", "Screen" + id + ".json")));
                // A zero target is skipped. Screens missing from CodeMoves add no extra moves.
                var next = new[] { "MoveUp", "MoveLeft", "MoveRight", "MoveLeftUp", "MoveLeftDown" }.Select(f => (int)screens[id][f])
                    .Concat(Triggers(prefab)).Concat(CodeMoves.GetValueOrDefault(id, new int[0])).Where(n => n != 0);
                foreach (var n in next)
                {
                    Assert.True(screens.ContainsKey(n), $"{id} leads to {n}, which is no screen");
                    // HashSet.Add is false for a screen already seen, so each screen is queued
                    // once and cycles end.
                    if (seen.Add(n)) queue.Enqueue(n);
                }
            }
            Assert.Empty(screens.Keys.Except(seen));
        }
    }
}
