/*
 * Checks the shipped gde_data.json against the key and schema classes. It also checks that a value
 * the Player saves is read again when it next starts, and that ResetAllUserData returns records
 * changed in play to their file values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App;
using GameDataEditor;
using Garrotra.Logics;
using Logics.Hint;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
    public class GameDataTests
    {
        /// <summary>
        /// Maps each schema name to its class. The name is the text before the first underscore of
        /// a GDEItemKeys field name, and the class's non-public static string fields ending in Key
        /// list that schema's field names.
        /// </summary>
        private static readonly Dictionary<string, System.Type> Schemas = new Dictionary<string, System.Type>
        {
            { "Screen", typeof(GDEScreenData) }, { "Item", typeof(GDEItemData) }, { "TextString", typeof(GDETextStringData) },
            { "User", typeof(GDEUserData) }, { "Hint", typeof(GDEHintData) }, { "HintMeta", typeof(GDEHintMetaData) },
        };

        [Fact]
        public void EveryKeyIsInTheDataWithEveryFieldOfItsSchema()
        {
            var data = JObject.Parse(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "gde_data.json")));
            var keys = typeof(GDEItemKeys).GetFields(BindingFlags.Public | BindingFlags.Static);
            // The fixed 346 and the last check fail if a key or a record is added on one side
            // only: there must be as many records in the data as there are keys.
            Assert.Equal(346, keys.Length);
            foreach (var key in keys)
            {
                var schema = key.Name.Substring(0, key.Name.IndexOf('_'));
                var record = (JObject)data[(string)key.GetValue(null)];
                Assert.True(record != null, key.Name);
                Assert.Equal(schema, (string)record["_gdeSchema"]);
                var fields = Schemas[schema].GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                    .Where(f => f.Name.EndsWith("Key") && f.FieldType == typeof(string)).Select(f => (string)f.GetValue(null));
                foreach (var field in fields) Assert.True(record[field] != null, key.Name + "." + field);
            }
            Assert.Equal(keys.Length, data.Count);
        }

        [Fact]
        public void SavedValueSurvivesARestartOfThePlayer()
        {
            var dir = GameHost.NewDataDir();
            // Volume 0.70 on a fresh folder. After the toggle run, a third run on the same folder
            // reads 0.00, so the setting came back from saved data and not from process memory.
            Assert.Contains("sound TitleBgm volume 0.70", GameHost.Play(dir, "wait 4", "show"));
            // The option's BGM toggle writes EnableBgm through GDEUserData and saves.
            GameHost.Play(dir, "wait 4", "click OptionButton", "click BgmToggle");
            Assert.Contains("sound TitleBgm volume 0.00", GameHost.Play(dir, "wait 4", "show"));
        }

        [Fact]
        public void ResetAllUserDataBringsBackTheFileValues()
        {
            GameHost.Init();
            var item = new GDEItemData("10101");
            item.IsPicked = true;
            item.Count = 1;
            new GDEScreenData("10110").SetFlag("Key_Entered");
            var hint = Singleton<HintLogic>.I.CollectActiveHints().First();
            hint.IsUnlock = true;
            DataHelper.GetUser().LastScreenId = 10500;
            DataHelper.Save();

            DataHelper.ResetAllUserData();
            GDEDataManager.Init("gde_data", false);
            Assert.False(new GDEItemData("10101").IsPicked);
            Assert.Equal(0, new GDEItemData("10101").Count);
            Assert.Equal("", new GDEScreenData("10110").Attribute);
            Assert.False(hint.IsUnlock);
            // After the reset and reload, screen 10110's Attribute is empty again and LastScreenId
            // is back to 10100.
            Assert.Equal(10100, DataHelper.GetUser().LastScreenId);
        }
    }
}
