/*
 * Checks, in process, how a screen record's Attribute string is read as key/value pairs and
 * written back, and how a flag set on a record is seen through DataHelper and then removed.
 */
using App;
using GameDataEditor;
using Xunit;

namespace Game.Tests
{
    public class DataHelperTests
    {
        [Fact]
        public void AttributesParseAndWriteBackAsKeyValuePairs()
        {
            GameHost.Init();
            var screen = new GDEScreenData("10200");
            // Traced by the asserts: the later B:3 overrides B:2, a key with no colon or with two
            // colons reads as empty, the trailing empty entry adds no key, and keys keep their
            // first-appearance order.
            screen.Attribute = "A:,B:2,C,D:x:y,B:3,";
            var map = DataHelper.GetAttribute(screen);
            Assert.Equal(new[] { "A", "B", "C", "D" }, map.Keys);
            Assert.Equal("", map["A"]);
            Assert.Equal("3", map["B"]);
            Assert.Equal("", map["C"]);
            Assert.Equal("", map["D"]);

            DataHelper.AddAttribute(screen, "E", "5");
            Assert.Equal("A:,B:3,C:,D:,E:5,", screen.Attribute);
            // AddAttribute saved: a fresh load of the runtime still reads it.
            GDEDataManager.Init("gde_data", false);
            Assert.Equal("A:,B:3,C:,D:,E:5,", new GDEScreenData("10200").Attribute);
        }

        [Fact]
        public void FlagsAreSetReadAndRemovedOnTheScreenRecord()
        {
            GameHost.Init();
            var screen = new GDEScreenData("10210");
            Assert.False(DataHelper.HasScreenFlag(10210, "Key_Entered"));
            screen.SetFlag("Key_Entered");
            Assert.True(DataHelper.HasScreenFlag(10210, "Key_Entered"));
            Assert.True(DataHelper.HasAttributeKey(10210, "Key_Entered"));
            screen.RemoveAttribute("Key_Entered");
            Assert.False(new GDEScreenData("10210").HasFlag("Key_Entered"));
        }
    }
}
