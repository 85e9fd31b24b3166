/*
 * Decides which hints are currently active. The constructor builds a fixed table from condition id
 * to HintCondition object and loads every record of the Hint schema once. CollectActiveHints
 * resets all stored condition results, creates one HintParam for all checks, and keeps each hint
 * whose nonzero condition ids all pass, read in order up to the first 0. A condition id shared by
 * several hints is evaluated at most once per call. DataHelper.ResetAllUserData calls
 * ResetHintData through Singleton<HintLogic> after clearing saved data.
 */
using System.Collections.Generic;
using GameDataEditor;
using Logics.Hint.Conditions;
using Garrotra.Logics;

namespace Logics.Hint
{
    /// <summary>
    /// ヒントの確認を行う機能
    /// </summary>
    public class HintLogic : Singleton<HintLogic>
    {
        /// <summary>ヒント条件のキャッシュ</summary>
        private Dictionary<int, HintCondition> HintConditions;

        /// <summary>ヒントの全データ</summary> / <remarks>条件の確認で毎回読み込むのは重いので Hints がキャッシュとして使わる</remarks>
        private List<GDEHintData> Hints;


        /// <summary>コンストラクタ</summary>
        public HintLogic()
        {
            // ヒント条件のキャッシュを作成
            this.HintConditions = new Dictionary<int, HintCondition>(32)
            {
                {
                    1,
                    new HintCondition_ScreenFlaged(10410, "Key_OpenElevatorBack", true)
                },
                {
                    2,
                    new HintCondition_ScreenFlaged(10410, "Key_OpenElevatorBack", false)
                },
                {
                    3,
                    new HintCondition_ItemFlaged(12501, "Key_Unlock", false)
                },
                {
                    4,
                    new HintCondition_ItemFlaged(12501, "Key_Unlock", true)
                },
                {
                    5,
                    new HintCondition_ItemFlaged(11901, "Key_Unlock", true)
                },
                {
                    6,
                    new HintCondition_ScreenFlaged(10212, "Key_Unlock", false)
                },
                {
                    7,
                    new HintCondition_ScreenFlaged(10212, "Key_Unlock", true)
                },
                {
                    8,
                    new HintCondition_ScreenFlaged(10411,
                        "Key_HasEleventMiddleExperienced", false)
                },
                {
                    9,
                    new HintCondition_ScreenFlaged(10411,
                        "Key_HasEleventMiddleExperienced", true)
                },
                {
                    10,
                    new HintCondition_ScreenFlaged(10420, "Unlock", false)
                },
                {
                    11,
                    new HintCondition_ScreenFlaged(10420, "Unlock", true)
                },
                {
                    12,
                    new HintCondition_ItemPickuped(10501, true)
                },
                {
                    13,
                    new HintCondition_ItemPickuped(12501, false)
                },
                {
                    14,
                    new HintCondition_ItemPickuped(12501, true)
                },
                {
                    15,
                    new HintCondition_ItemPickuped(13001, false)
                },
                {
                    16,
                    new HintCondition_ItemPickuped(10801, false)
                },
                {
                    17,
                    new HintCondition_ItemPickuped(10801, true)
                },
                {
                    18,
                    new HintCondition_ItemPickuped(12601, false)
                },
                {
                    19,
                    new HintCondition_ItemPickuped(12601, true)
                },
                {
                    20,
                    new HintCondition_ItemPickuped(12401, false)
                },
                {
                    21,
                    new HintCondition_ScreenFlaged(10413, "Key_SetCrank", true)
                },
                {
                    22,
                    new HintCondition_ItemPickuped(11001, false)
                },
                {
                    23,
                    new HintCondition_ItemPickuped(11001, true)
                },
                {
                    24,
                    new HintCondition_ItemPickuped(11801, false)
                },
                {
                    25,
                    new HintCondition_ScreenFlaged(10321, "Key_SetHandle", false)
                },
                {
                    26,
                    new HintCondition_ItemPickuped(11501, false)
                },
                {
                    27,
                    new HintCondition_ScreenFlaged(10321, "Key_SetHandle", true)
                },
                {
                    28,
                    new HintCondition_ItemPickuped(11501, true)
                },
                {
                    29,
                    new HintCondition_ItemPickuped(10901, false)
                },
                {
                    30,
                    new HintCondition_ItemPickuped(10901, true)
                },
                {
                    31,
                    new HintCondition_ItemPickuped(11301, false)
                },
                {
                    32,
                    new HintCondition_ItemPickuped(11301, true)
                },
                {
                    33,
                    new HintCondition_ItemPickuped(13501, false)
                },
                {
                    34,
                    new HintCondition_ItemPickuped(13501, true)
                },
                {
                    35,
                    new HintCondition_ItemPickuped(12301, false)
                },
                {
                    36,
                    new HintCondition_ItemPickuped(12301, true)
                },
                {
                    37,
                    new HintCondition_ItemPickuped(10301, false)
                },
                {
                    38,
                    new HintCondition_ItemPickuped(10301, true)
                },
                {
                    39,
                    new HintCondition_ScreenFlaged(10241, "Key_Unlock1", true)
                },
                {
                    40,
                    new HintCondition_ScreenFlaged(10241, "Key_Unlock1", false)
                },
                {
                    41,
                    new HintCondition_ItemPickuped(12101, false)
                },
                {
                    42,
                    new HintCondition_ItemPickuped(12101, true)
                },
                {
                    43,
                    new HintCondition_ItemPickuped(12701, false)
                },
                {
                    44,
                    new HintCondition_ItemPickuped(12701, true)
                },
                {
                    45,
                    new HintCondition_ScreenFlaged(10216, "Key_Unlock", false)
                },
                {
                    46,
                    new HintCondition_ItemPickuped(13201, false)
                },
                {
                    47,
                    new HintCondition_ScreenFlaged(10216, "Key_Unlock", true)
                },
                {
                    48,
                    new HintCondition_ItemPickuped(13201, true)
                },
                {
                    49,
                    new HintCondition_ItemPickuped(12801, false)
                },
                {
                    50,
                    new HintCondition_ItemPickuped(12801, true)
                },
                {
                    51,
                    new HintCondition_ItemPickuped(13101, false)
                },
                {
                    52,
                    new HintCondition_ItemPickuped(13101, true)
                },
                {
                    53,
                    new HintCondition_ItemPickuped(10401, true)
                },
                {
                    54,
                    new HintCondition_ItemPickuped(13301, false)
                },
                {
                    55,
                    new HintCondition_ItemPickuped(13301, true)
                },
                {
                    56,
                    new HintCondition_ItemPickuped(10209, false)
                },
                {
                    57,
                    new HintCondition_ItemPickuped(10209, true)
                },
                {
                    58,
                    new HintCondition_ItemPickuped(13601, false)
                },
                {
                    59,
                    new HintCondition_ItemPickuped(13601, true)
                },
                {
                    60,
                    new HintCondition_ItemPickuped(13701, false)
                },
                {
                    61,
                    new HintCondition_ItemPickuped(13701, true)
                },
                {
                    62,
                    new HintCondition_ItemPickuped(12201, false)
                },
                {
                    63,
                    new HintCondition_ItemPickuped(Item.UIItemDetailIconBox.PartItemIds, false)
                },
                {
                    64,
                    new HintCondition_ItemPickuped(Item.UIItemDetailIconBox.PartItemIds[2], true)
                },
                {
                    65,
                    new HintCondition_ItemPickuped(Item.UIItemDetailIconBox.PartItemIds[0], true)
                },
                {
                    66,
                    new HintCondition_ItemPickuped(Item.UIItemDetailIconBox.PartItemIds[1], true)
                },
                {
                    67,
                    new HintCondition_ItemPickuped(11901, true)
                },
                {
                    68,
                    new HintCondition_ScreenFlaged(10230, "Key_SetTotte", false)
                },
                {
                    69,
                    new HintCondition_ScreenFlaged(10230, "Key_SetTotte", true)
                },
                {
                    70,
                    new HintCondition_ItemPickuped(10102, false)
                },
                {
                    71,
                    new HintCondition_ItemPickuped(10102, true)
                },
                {
                    72,
                    new HintCondition_ScreenFlaged(10241, "Key_Cleaned", false)
                },
                {
                    73,
                    new HintCondition_ScreenFlaged(10241, "Key_Cleaned", true)
                },
                {
                    74,
                    new HintCondition_ScreenFlaged(10241, "Key_Unlock2", false)
                },
                {
                    75,
                    new HintCondition_ScreenFlaged(10241, "Key_Unlock2", true)
                },
                {
                    76,
                    new HintCondition_ItemPickuped(10101, true)
                },
                {
                    77,
                    new HintCondition_ScreenFlaged(10530, "Unlock", false)
                },
                {
                    78,
                    new HintCondition_ScreenFlaged(10530, "Unlock", true)
                },
                {
                    79,
                    new HintCondition_ScreenFlaged(10413, "Key_CrankExecuted", false)
                },
                {
                    80,
                    new HintCondition_ScreenFlaged(10414, "Key_Entered", false)
                },
                {
                    81,
                    new HintCondition_ScreenFlaged(10432, "Key_Clean", false)
                },
                {
                    82,
                    new HintCondition_ScreenFlaged(10432, "Key_Clean", true)
                },
                {
                    83,
                    new HintCondition_ScreenFlaged(20220,
                        ScreenGame.UIRustBoxScreen.Key_LoosenScrews, false)
                },
                {
                    84,
                    new HintCondition_ScreenFlaged(20220,
                        ScreenGame.UIRustBoxScreen.Key_LoosenScrews, true)
                },
                {
                    85,
                    new HintCondition_ScreenFlaged(20120, "Key_Entered", false)
                },
                {
                    86,
                    new HintCondition_ScreenFlaged(20120, "Key_Entered", true)
                },
                {
                    87,
                    new HintCondition_ScreenFlaged(10215, "Key_SetHot", true)
                },
                {
                    88,
                    new HintCondition_ScreenFlaged(10310, "Key_Fire", true)
                },
                {
                    89,
                    new HintCondition_ScreenFlaged(10310, "Key_Fire", false)
                },
                {
                    90,
                    new HintCondition_ItemPickuped(11701, false)
                },
                {
                    91,
                    new HintCondition_ItemPickuped(11801, true)
                },
                {
                    92,
                    new HintCondition_ScreenFlaged(10420, "LeverDown", true)
                },
                {
                    93,
                    new HintCondition_ScreenFlaged(10420, "LeverDown", false)
                },
                {
                    94,
                    new HintCondition_ItemFlaged(10701, "Key_SetBattery", true)
                },
                {
                    95,
                    new HintCondition_ItemFlaged(10701, "Key_SetBattery", false)
                },
                {
                    96,
                    new HintCondition_ScreenFlaged(10415, "Key_SetChainLock", true)
                },
                {
                    97,
                    new HintCondition_ScreenFlaged(10415, "Key_SetChainLock", false)
                },
                {
                    98,
                    new HintCondition_ScreenFlaged(10415, "Key_SawChain", true)
                },
                {
                    99,
                    new HintCondition_ScreenFlaged(10415, "Key_SawChain", false)
                },
                {
                    100,
                    new HintCondition_ScreenFlaged(10431,
                        ScreenGame.UIPictureUpScreen.Key_Unlocks, false)
                },
                {
                    101,
                    new HintCondition_ScreenFlaged(10431,
                        ScreenGame.UIPictureUpScreen.Key_Unlocks, true)
                },
                {
                    102,
                    new HintCondition_ScreenFlaged(20120, "Key_BoxUped", true)
                },
                {
                    103,
                    new HintCondition_ScreenFlaged(20120, "Key_BoxUped", false)
                },
                {
                    104,
                    new HintCondition_ScreenFlaged(10110, "Key_Entered", true)
                },
                {
                    105,
                    new HintCondition_ScreenFlaged(10110, "Key_Entered", false)
                },
                {
                    106,
                    new HintCondition_ItemPickuped(10601, false)
                },
                {
                    107,
                    new HintCondition_ItemPickuped(10601, true)
                },
                {
                    108,
                    new HintCondition_ItemPickuped(13401, false)
                },
                {
                    109,
                    new HintCondition_ItemPickuped(13401, true)
                },
                {
                    110,
                    new HintCondition_ScreenFlaged(20100, "Key_Entered", false)
                },
                {
                    111,
                    new HintCondition_ScreenFlaged(20100, "Key_Entered", true)
                },
                {
                    112,
                    new HintCondition_ItemFlaged(12501, "Key_SetPicture1", true)
                },
                {
                    113,
                    new HintCondition_ItemFlaged(12501, "Key_SetPicture1", false)
                },
                {
                    114,
                    new HintCondition_ScreenFlaged(10520, "Key_ItemDroped", true)
                },
                {
                    115,
                    new HintCondition_ScreenFlaged(10520, "Key_ItemDroped", false)
                },
            };

            // GDEから読み込んでキャッシュ
            List<string> keys;
            // Hint records are listed only here, in the constructor, so this instance evaluates
            // only the records present when it was built. The condition table above must hold
            // every nonzero id those records use. Entries 64 to 66 index PartItemIds at 0, 1 and 2
            // while the table is built, so that array needs at least three ids.
            GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Hint, out keys);
            // The capacity matches the key count, so the list fills without growing.
            this.Hints = new List<GDEHintData>(keys.Count);
            foreach (var key in keys)
            {
                // Each wrapper is created once and reused by every later CollectActiveHints and
                // ResetHintData call. The order of keys here becomes the order of hints in every
                // result list.
                this.Hints.Add(new GDEHintData(key));
            }
        }

        /// <summary>ヒントの情報をリセットする</summary>
        public void ResetHintData()
        {
            // Works on the wrappers cached by the constructor, so it resets exactly the objects
            // that CollectActiveHints returns. DataHelper.ResetAllUserData calls it right after
            // GDEDataManager.ClearSaved.
            foreach (var hint in this.Hints)
            {
                hint.ResetAll();
            }
        }

        /// <summary>有効なヒントの一覧を取得する</summary>
        /// <returns></returns>
        public List<GDEHintData> CollectActiveHints()
        {
            // 条件判定の結果をリセット
            foreach (var pair in this.HintConditions)
            {
                // Results are stored per HintCondition object, and these objects live as long as
                // this instance. Without this reset, Check would return the value from an earlier
                // call even after the saved screen or item data had changed.
                pair.Value.Reset();
            }

            // ヒントをチェックするにあたって共通となるParam
            var param = new HintParam();
            // HintParam caches data wrappers by id for this call only, so every condition that
            // reads the same screen or item id shares one wrapper. A fresh HintParam each call
            // keeps wrappers from an earlier call out. The capacity of two is only a starting
            // size, and the list grows as needed.
            var results = new List<GDEHintData>(2);

            // ヒント条件の集計
            foreach (var hint in this.Hints)
            {
                // A hint starts as active and is dropped at its first failing condition. A hint
                // whose Condition1 is 0 has no conditions to check, so it is always included.
                var isWillBeAdd = true;
                foreach (var conditionType in hint.GetConditionTypes())
                {
                    // A 0 ends the list: fields after the first 0 are ignored even when they are
                    // nonzero. Example: conditions 3, 0, 7 check only condition 3.
                    if (conditionType == 0)
                    {
                        break;
                    }

                    // Ids index the table built in the constructor, which runs from 1 through 115.
                    // A nonzero id with no entry makes the indexer throw KeyNotFoundException. If
                    // another hint already evaluated this id during the call, Check returns the
                    // stored result. Example: a hint with conditions 13 then 3 first checks
                    // whether item 12501 is picked; if that is false, the loop stops and condition
                    // 3 is not evaluated for this hint.
                    if (!this.HintConditions[conditionType].Check(param))
                    {
                        isWillBeAdd = false;
                        // Breaking here leaves later conditions unevaluated, so their results stay
                        // unset until some hint reaches them.
                        break;
                    }
                }

                if (isWillBeAdd)
                {
                    // Hints that pass are added in the order of Hints, which follows the key order
                    // from the constructor.
                    results.Add(hint);
                }
            }

            // The list is empty, never null, when no hint qualifies, and a fresh list is built on
            // every call.
            return results;
        }
    }
}
