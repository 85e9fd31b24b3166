/*
 * Exposes the twenty-five numbered condition fields of a hint record as one lazy sequence of ints,
 * in order from Condition1 to Condition25. HintLogic loops over this sequence and stops early, at
 * a 0 or at a failing condition.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace Logics.Hint
{
    public static class GDEHintDataExtensions
    {
        /// <summary>ヒント情報から条件を取り出す</summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static IEnumerable<int> GetConditionTypes(this GDEHintData self)
        {
            // As an iterator, each field is read only when the caller asks for the next value.
            // After CollectActiveHints breaks out of its loop, the remaining fields are never
            // read.
            yield return self.Condition1;
            yield return self.Condition2;
            yield return self.Condition3;
            yield return self.Condition4;
            yield return self.Condition5;
            yield return self.Condition6;
            yield return self.Condition7;
            yield return self.Condition8;
            yield return self.Condition9;
            yield return self.Condition10;
            yield return self.Condition11;
            yield return self.Condition12;
            yield return self.Condition13;
            yield return self.Condition14;
            yield return self.Condition15;
            yield return self.Condition16;
            yield return self.Condition17;
            yield return self.Condition18;
            yield return self.Condition19;
            yield return self.Condition20;
            yield return self.Condition21;
            yield return self.Condition22;
            yield return self.Condition23;
            yield return self.Condition24;
            yield return self.Condition25;
        }
    }
}
