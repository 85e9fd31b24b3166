using System.IO;
using System.Linq;
using Garrotra.EasyEvent;
using Garrotra.Logics;
using GameDataEditor;
using Main;
using UI;
using UI.ItemDetail;
using UI.ItemList;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MainTests
    {
        /// <summary>
        /// The 25-second wait outlasts the opening: the first test sees the tutorial text at 2 + 23
        /// seconds after Start.
        /// </summary>
        private static readonly string[] NewGame = { "wait 4", "click StartButton", "wait 25", "click UITutorialContainer(Clone)/CloseButton" };

        /// <summary>
        /// Returns each show's text in order, so shows[0] is the first show after the tutorial is
        /// closed.
        /// </summary>
        private static string[] Play(string dir, params string[] commands) => Save.Shows(GameHost.Play(dir, NewGame.Concat(commands).ToArray()));

        [Fact]
        public void NewGamePlaysTheOpeningAndTheTutorialThenShowsTheFirstScreen()
        {
            // The show at 2 seconds sees the opening's Scenario1 and the one at 25 sees the
            // tutorial with the title gone. After closing the tutorial, screen 10100 has its
            // arrows, the hint and item buttons, and MainBgm at 0.70.
            var shows = Save.Shows(GameHost.Play(GameHost.NewDataDir(), "wait 4", "click StartButton", "wait 2", "show", "wait 23", "show",
                "click UITutorialContainer(Clone)/CloseButton", "show"));
            Assert.Contains("UIOpeningContainer(Clone)/Scenarios/Scenario1", shows[0]);
            Assert.Contains("UITutorialContainer(Clone)/Text \"Tap the arrows to move.", shows[1]);
            Assert.DoesNotContain("UITitleContainer", shows[1]);
            Assert.DoesNotContain("\nTitle\n", shows[1]);
            Assert.Contains("Screen/Screen10100(Clone)\n", shows[2]);
            Assert.Contains("Arrows/MoveRight [clickable]", shows[2]);
            Assert.Contains("UIMainContainer(Clone)/HintButton [clickable]", shows[2]);
            Assert.Contains("UIItemListContainer(Clone)/ItemButton [clickable]", shows[2]);
            Assert.Contains("sound MainBgm volume 0.70", shows[2]);
        }

        [Fact]
        public void ArrowsMoveBetweenScreensAndTheBackArrowReturns()
        {
            // MoveUp leads to 10110. MoveLeftDown and MoveRight from there end on 10200, and
            // MoveLeft from 10200 ends on 10100.
            var shows = Play(GameHost.NewDataDir(), "click MoveUp", "show", "click MoveLeftDown", "click MoveRight", "show", "click MoveLeft", "show");
            Assert.Contains("Screen/Screen10110(Clone)\n", shows[0]);
            Assert.Contains("Arrows/MoveLeftDown [clickable]", shows[0]);
            Assert.Contains("Screen/Screen10200(Clone)\n", shows[1]);
            Assert.Contains("Screen/Screen10100(Clone)\n", shows[2]);
        }

        [Fact]
        public void PickedItemIsListedEquippedOpenedAndContinueResumesWithIt()
        {
            var dir = GameHost.NewDataDir();
            // Picking SmallKey on 10110 shows the pickup popup and takes the key off the screen.
            // The first thumbnail click marks it with Frame and opens nothing, the second opens
            // the simple view, and CloseButton closes it.
            var shows = Play(dir, "click MoveUp", "click SmallKey", "show", "click UIItemPickupContainer(Clone)/CloseButton",
                "click ItemButton", "click UIItemThumbnail(Clone)", "show", "click UIItemThumbnail(Clone)", "show",
                "click UIItemDetailContainer(Clone)/UI/CloseButton", "show");
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Small key\"", shows[0]);
            Assert.DoesNotContain("/SmallKey [clickable]", shows[0]);
            Assert.Contains("UIItemThumbnail(Clone)/Frame", shows[1]);
            Assert.DoesNotContain("UIItemDetailContainer", shows[1]);
            Assert.Contains("UIItemDetailSimple(Clone)/Name \"Small key\"", shows[2]);
            Assert.DoesNotContain("UIItemDetailContainer", shows[3]);

            // A second Player on the same folder continues on 10110 with the key held and gone
            // from the screen, so all three were saved.
            var resumed = Save.Shows(GameHost.Play(dir, "wait 4", "click ContinueButton", "wait 3", "click ItemButton", "show"))[0];
            Assert.Contains("Screen/Screen10110(Clone)\n", resumed);
            Assert.Contains("UIItemThumbnail(Clone)", resumed);
            Assert.DoesNotContain("/SmallKey [clickable]", resumed);
        }

        [Fact]
        public void NotificationShowsAndHidesOnTap()
        {
            // Tapping Note shows its text on HideButton, and tapping that removes the container.
            var shows = Play(GameHost.NewDataDir(), "click Note", "show", "click HideButton", "show");
            Assert.Contains("UINotificationContainer(Clone)/HideButton/Text \"Something is written here.\"", shows[0]);
            Assert.DoesNotContain("UINotificationContainer", shows[1]);
        }

        [Fact]
        public void HintListUnlocksReadsAndAnswersAHint()
        {
            var dir = GameHost.NewDataDir();
            var output = GameHost.Play(dir, NewGame.Concat(new[] { "click HintButton", "show", "click UIHintItem(Clone)", "show",
                "click AnswerButton", "click BackButton", "show", "click UIHintContainer(Clone)/Select/CloseButton", "show" }).ToArray());
            var shows = Save.Shows(output);
            // Four hints are listed. Selecting one prints the rewarded ad line and its title, and
            // AnswerButton opens the walkthrough URL.
            Assert.Equal(4, shows[0].Split('\n').Count(l => l.EndsWith("/UIHintItem(Clone) [clickable]")));
            Assert.Contains("GameAdManager: rewarded video watched to the end", output);
            Assert.Contains("UIHintContainer(Clone)/Content/Title \"An old book\"", shows[1]);
            Assert.Contains("OpenURL: https://walkthroughs.studio.example/rime-zh_Hans/item_book", output);
            Assert.Contains("UIHintContainer(Clone)/Select/Title \"Hints\"", shows[2]);
            Assert.DoesNotContain("UIHintContainer", shows[3]);
            // The saved data is a JSON string inside PlayerPrefs.json, so its quotes are escaped;
            // removing the backslashes lets the plain "IsUnlock":true text match.
            Assert.Contains("\"IsUnlock\":true", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json")).Replace("\\", ""));
        }

        [Fact]
        public void MainMenuInTheOptionsGoesBackToTheTitle()
        {
            // Main Menu in the options returns to a title where Continue is clickable and TitleBgm
            // plays.
            var shows = Play(GameHost.NewDataDir(), "click OptionButton", "click MainMenuButton", "wait 2", "show");
            Assert.Contains("UITitleContainer(Clone)/ContinueButton [clickable]", shows[0]);
            Assert.DoesNotContain("UIScreenContainer", shows[0]);
            Assert.Contains("sound TitleBgm volume 0.70", shows[0]);
        }

        [Fact]
        public void ConsumingOneOfSeveralKeepsTheThumbnailUsable()
        {
            GameHost.Init();
            var matches = new GDEItemData("11601") { IsPicked = true, Count = 2 };
            var list = SingletonMonoBehaviour<UIContainerManager>.I.Create<UIItemListContainer>(PathMap.Resource_UIItemListContainer, UIDepth.Popup3);
            Engine.Run(0.5f);
            GlobalEvent.Invoke(MainEvent.GlobalPickupItem, matches);
            // Pickup with a count of 2 followed by one consume leaves Count at 1, so the item is
            // still held.
            GlobalEvent.Invoke(MainEvent.GlobalConsumeItem, matches);
            Assert.Equal(1, new GDEItemData("11601").Count);
            // Opening the detail looks the thumbnail up in the list: it must still be tracked.
            GlobalEvent.Invoke(MainEvent.GlobalForceOpenItemDetailUI, matches);
            Assert.Equal(11601, MainController.EquipItemId);
            Engine.Run(0.5f);
            Assert.NotNull(Object.FindObjectOfType(typeof(UIItemDetailContainer)));
            // Closing the list and running one more second of frames lets the close play out
            // inside this test.
            list.Close();
            Engine.Run(1);
        }
    }
}
