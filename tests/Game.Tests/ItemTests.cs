/*
 * Plays each item detail view in the built Player, starting from a save built with Save. At sets
 * the screen, each Item call lists a held item, and Open clicks the item list and then the last
 * listed thumbnail twice before the test's own commands. Each test reads the front end's printed
 * tree: LastShow gives the final show and Shows gives all of them in order.
 */
using System.Linq;
using Xunit;
using static Game.Tests.Save;

namespace Game.Tests
{
    /// <summary>Each item detail class's job, from a saved game holding the items (the last listed is the one clicked).</summary>
    public class ItemTests
    {
        /// <summary>
        /// With no index the click reaches the last listed item's thumbnail; tests add #n to name
        /// another thumbnail.
        /// </summary>
        private const string Thumb = "click UIItemThumbnail(Clone)";
        private const string Items = "UIItemDetailContainer(Clone)/Items/";

        /// <summary>Opens the detail of the last item listed: a click equips it, a second opens it.</summary>
        private static string[] Open(params string[] then) => new[] { "click ItemButton", Thumb, Thumb }.Concat(then).ToArray();

        [Fact]
        public void ViewsShowTheirItemAndTheirMessages()
        {
            Assert.Contains(Items + "UIItemDetailSimple(Clone)/Name \"Small key\"", LastShow(At(10100).Item(10101).Play(Open("show"))));
            // For memo 10401 the first show has its name and no Message text. After MessageButton,
            // the second show carries the switch message. The third show is not checked.
            var memo = Shows(At(10100).Item(10401).Play(Open("show", "click MessageButton", "show", "wait 3", "show")));
            Assert.Contains("UIItemDetailMemo(Clone)/Name \"Memo\"", memo[0]);
            Assert.DoesNotContain("/Message \"", memo[0].Replace("Name \"Memo\"", ""));
            Assert.Contains("UIItemDetailMemo(Clone)/Message \"Press switches 1, 4, 5, 6 and 8.\"", memo[1]);
            // For can 10801, MessageButton shows the message with the can On; a second click three
            // seconds later leaves it Off.
            var can = Shows(At(10100).Item(10801).Play(Open("click MessageButton", "show", "wait 3", "click MessageButton", "show")));
            Assert.Contains("UIItemDetailCan(Clone)/Message \"An empty can.\"", can[0]);
            Assert.Contains("UIItemDetailCan(Clone)/On", can[0]);
            Assert.Contains("UIItemDetailCan(Clone)/Off", can[1]);
            // For matches 11601 held twice, the Box goes from Off to On when clicked.
            var match = Shows(At(10100).Item(11601, 2).Play(Open("show", "click Box", "show")));
            Assert.Contains("UIItemDetailMatch(Clone)/Box/Off", match[0]);
            Assert.Contains("UIItemDetailMatch(Clone)/Box/On", match[1]);
            Assert.Contains("UIItemDetailScope(Clone)/Message \"A string is tied to it.\"", LastShow(At(10100).Item(10601).Play(Open("click MessageButton", "show"))));
        }

        [Fact]
        public void MixCombinesOnlyTheTwoItemsItNames()
        {
            // Small key 10101 and 11001 do not combine: after the extra ItemButton clicks and
            // thumbnail #0, Mix adds no Hook.
            Assert.DoesNotContain("Hook", LastShow(At(10100).Item(10101).Item(11001).Play(Open("click ItemButton", "click ItemButton",
                "click UIItemThumbnail(Clone)#0", "click MixButton", "show"))));
            // With 11001 open and 11301 chosen as #0, Mix gives Hook.
            var hook = LastShow(At(10100).Item(11301).Item(11001).Play(Open("click UIItemThumbnail(Clone)#0", "click MixButton", "show")));
            Assert.Contains(Items + "UIItemDetailSimple(Clone)/Name \"Hook\"", hook);
            // Item 10102 alone: PickUpButton brings the Shackle into the JouPart view, and mixing
            // with thumbnail #0 then gives the Padlock.
            var padlock = Shows(At(10100).Item(10102).Play(Open("click PickUpButton", "show", "click UIItemThumbnail(Clone)#0", "click MixButton", "show")));
            Assert.Contains(Items + "UIItemDetailJouPart(Clone)/Name \"Shackle\"", padlock[0]);
            Assert.Contains(Items + "UIItemDetailSimple(Clone)/Name \"Padlock\"", padlock[1]);
        }

        [Fact]
        public void PapersAndThePanelGiveWhatTheyHide()
        {
            // For memo 12801, OpenButton then PickupButton give the Triangle piece, and the last
            // show also contains <item_12802>.
            var memo = At(10100).Item(12801).Play(Open("click OpenButton", "click PickupButton", "show"));
            Assert.Contains(Items + "UIItemDetailSimple(Clone)/Name \"Triangle piece\"", LastShow(memo));
            Assert.Contains("<item_12802>", LastShow(memo));
            // Paper 13101 prints its Closed image, then its Open code after OpenCloseButton.
            var page = Shows(At(10100).Item(13101).Play(Open("show", "click OpenCloseButton", "show")));
            Assert.Contains("UIItemDetailPaper(Clone)/Closed/Image", page[0]);
            Assert.Contains("UIItemDetailPaper(Clone)/Open/Code", page[1]);
            // Panel 13501 ends on the Picture page after pick, turn, pick.
            var panel = LastShow(At(10100).Item(13501).Play(Open("click ItemPickButton", "click TurnButton", "click ItemPickButton", "show")));
            Assert.Contains(Items + "UIItemDetailSimple(Clone)/Name \"Picture page\"", panel);
        }

        [Fact]
        public void RemoteNeedsItsBatteryThenTakesTheSwitchesOnSubmit()
        {
            // The remote 10701 alone still shows no RedLight after Submit.
            Assert.DoesNotContain("RedLight", LastShow(At(10100).Item(10701).Play(Open("click Submit", "wait 1", "show"))));
            // Battery 10501 is #0: the remote's back is opened, the battery set and the front
            // turned back, which lights RedLight. Switches 1 and 4 plus Submit then light
            // GreenLight; Switch1 has lost its Image and Switch2 keeps it.
            var output = At(10100).Item(10501).Item(10701).Play(Open("click ReverseButton", "click BackOpenButton", "click UIItemThumbnail(Clone)#0",
                "click BatterySetButton", "click ReverseButton", "show", "click Switch1", "click Switch4", "click Submit", "show"));
            var shows = Shows(output);
            Assert.Contains("UIItemDetailRimokon(Clone)/Front/RedLight", shows[0]);
            Assert.Contains("UIItemDetailRimokon(Clone)/Front/GreenLight", shows[1]);
            Assert.DoesNotContain("Front/Switch1/Image", shows[1]);
            Assert.Contains("Front/Switch2/Image", shows[1]);
        }

        [Fact]
        public void PuzzleBoxOpensOnlyWithItsPiecesOnTheirAnchors()
        {
            var parts = At(10100).Item(12001).Item(11201).Item(12901).Item(11901);
            // The box 11901 is opened. One piece on Anchor0 plus Submit leaves no OpenButton.
            Assert.DoesNotContain("OpenButton", LastShow(parts.Play(Open("click UIItemThumbnail(Clone)#0", "click Anchor0", "click Submit", "wait 1", "show"))));
            // With #2, #1 and #0 on anchors 4, 2 and 6, Submit opens the box and it gives the
            // Brush.
            var open = LastShow(At(10100).Item(12001).Item(11201).Item(12901).Item(11901).Play(Open("click UIItemThumbnail(Clone)#2", "click Anchor4",
                "click UIItemThumbnail(Clone)#1", "click Anchor2", "click UIItemThumbnail(Clone)#0", "click Anchor6", "click Submit", "wait 1",
                "click OpenButton", "click BrushPickupButton", "show")));
            Assert.Contains(Items + "UIItemDetailSimple(Clone)/Name \"Brush\"", open);
        }

        [Fact]
        public void BookTakesItsCodeThenOpensToTheKeyAndThePictures()
        {
            // One Up on the first letter leaves the lock view up, its Up still clickable.
            var wrong = LastShow(At(10100).Item(13101).Item(12501).Play(Open("click MoveLockupButton", "click Alphabet0/Up", "wait 2", "show")));
            Assert.Contains("LockUp/Alphabet0/Up [clickable]", wrong);
            var code = new[] { "click MoveLockupButton" }.Concat(Enumerable.Repeat("click Alphabet0/Up", 8)).Concat(Enumerable.Repeat("click Alphabet1/Down", 13))
                .Concat(Enumerable.Repeat("click Alphabet2/Up", 12)).Concat(Enumerable.Repeat("click Alphabet3/Up", 4))
                .Concat(new[] { "wait 3", "click UnlockBookClaspButton", "click MoveBookOpenButton", "click Page0/Left", "show", "click Page3/Right",
                                "click Page0/Right", "click Page1/Right", "click KeyPickupButton", "show" }).ToArray();
            // The presses per letter enter the code. Then the clasp and the book open, the page
            // clicks reach Page3/Left, and KeyPickupButton gives the Door key, after which
            // <item_13101> is gone from the output.
            var book = Shows(At(10100).Item(13101).Item(12501).Play(Open(code)));
            Assert.Contains("UIItemDetailBook(Clone)/Page3/Left [clickable]", book[0]);
            Assert.Contains(Items + "UIItemDetailSimple(Clone)/Name \"Door key\"", book[1]);
            Assert.DoesNotContain("<item_13101>", book[1]);
            // With Key_Unlock and Key_UnlockClasp preset, the code step is skipped; 13601 as #0
            // and PictureButton set Picture1.
            var picture = LastShow(At(10100).Set(12501, "Attribute", "Key_Unlock:,Key_UnlockClasp:,").Item(13601).Item(12501)
                .Play(Open("click MoveBookOpenButton", "click UIItemThumbnail(Clone)#0", "click PictureButton", "show")));
            Assert.Contains("UIItemDetailBook(Clone)/Page0/Picture1", picture);
        }

        [Fact]
        public void FakeEscapeShowsTheFakeTitleThenReturnsToTheFirstScreen()
        {
            // On screen 10500, PictureButton with no item chosen starts the fake ending. Its title
            // offers UpButton and later MainButton, and MainButton returns to screen 10100 with
            // MainBgm playing.
            var output = At(10500).Set(12501, "Attribute", "Key_Unlock:,Key_UnlockClasp:,Key_SetPicture1:,").Item(12501)
                .Play(Open("click MoveBookOpenButton", "click PictureButton", "wait 6", "show", "click UpButton", "wait 14", "click UpButton", "show",
                           "click MainButton", "wait 8", "show"));
            var shows = Shows(output);
            Assert.Contains("UIFakeTitleContainer(Clone)/Content1/UpButton [clickable]", shows[0]);
            Assert.Contains("UIFakeTitleContainer(Clone)/Content2/MainButton [clickable]", shows[1]);
            Assert.Contains("Screen/Screen10100(Clone)", shows[2]);
            Assert.DoesNotContain("UIFakeTitleContainer", shows[2]);
            Assert.Contains("sound MainBgm volume 0.70", shows[2]);
        }

        [Fact]
        public void GameClearPlaysItsImagesThenOffersRateShareAndTitle()
        {
            // The saved state matches the fake escape test except for 13701, chosen as #0 before
            // PictureButton, which leads to game clear instead. Its images show without
            // TitleButton, Review and Twitter open their URLs, and Title leads to a title whose
            // Continue is not clickable.
            var output = At(10500).Set(12501, "Attribute", "Key_Unlock:,Key_UnlockClasp:,Key_SetPicture1:,").Item(13701).Item(12501)
                .Play(Open("click MoveBookOpenButton", "click UIItemThumbnail(Clone)#0", "click PictureButton", "wait 8", "show",
                           "wait 25", "click ReviewButton", "click TwitterButton", "click UIGameClearContainer(Clone)/UI/TitleButton", "wait 6", "show"));
            var shows = Shows(output);
            Assert.Contains("UIGameClearContainer(Clone)/Image", shows[0]);
            Assert.DoesNotContain("TitleButton [clickable]", shows[0]);
            Assert.Contains("OpenURL: http://www.publisher.example/", output);
            Assert.Contains("OpenURL: https://twitter.com/intent/tweet?text=", output);
            Assert.Contains("UITitleContainer(Clone)/ContinueButton [not clickable]", shows[1]);
        }
    }
}
