/*
 * Drives a Player process through a whole game by clicks, reading the printed output of each step
 * to find the current screen and the item thumbnails. PlayerSession owns one process. Do sends a
 * batch of commands and returns what was printed for them, and the movement and item helpers build
 * on Do and on Screen, which parses the screen number from a show. The single fact walks from a
 * new game through the escape ending, a game over and the game clear in one session. Each step
 * runs on the state the earlier steps left behind, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>A Player run driven command by command, reading what each step shows.</summary>
    public sealed class PlayerSession : IDisposable
    {
        /// <summary>
        /// Closes the pickup popup that opens after an item is taken; Pick sends it after each
        /// click.
        /// </summary>
        private const string Close = "click UIItemPickupContainer(Clone)/CloseButton";
        /// <summary>
        /// The Player process: commands go to its standard input and their results are read from
        /// its standard output, and Dispose ends it.
        /// </summary>
        private readonly Process process;

        public PlayerSession()
        {
            // Starts the Player on the directory that GameHost.NewDataDir returns; the session
            // keeps that one process until Dispose.
            process = GameHost.StartPlayer(GameHost.NewDataDir());
        }

        public string Do(params string[] commands)
        {
            // Appends wait 0 as an end marker. Its echo, read back as the exact line '> wait 0',
            // ends this batch's output, which keeps the commands sent and the lines read back in
            // step.
            foreach (var command in commands.Append("wait 0")) process.StandardInput.WriteLine(command);
            var output = new StringBuilder();
            string line;
            // Everything printed before the marker's echo belongs to this batch and is collected.
            while ((line = process.StandardOutput.ReadLine()) != "> wait 0")
            {
                // A null line means standard output closed, so the Player exited mid-batch; the
                // assertion then fails and reports all output read so far.
                Assert.True(line != null, "the Player ended:\n" + output);
                output.AppendLine(line);
            }
            // An 'Error:' printed for any command in the batch fails the test, so callers need no
            // check of their own.
            Assert.DoesNotContain("Error:", output.ToString());
            return output.ToString();
        }

        public string Show() => Do("show");

        /// <summary>
        /// Takes the last screen-root line, such as 'Screen/Screen10500(Clone)', and returns 10500.
        /// The match must be followed by a line break, so child paths like
        /// '.../Screen10500(Clone)/Door' do not match; with no match at all, Last throws.
        /// </summary>
        public int Screen() => int.Parse(Regex.Matches(Show(), @"Screen/Screen(\d+)\(Clone\)\r?\n").Last().Groups[1].Value);

        /// <summary>Equips an item by the icon of its thumbnail; a fresh list first, unless a detail is open.</summary>
        public void Equip(int item, bool fresh = true)
        {
            // Opens the item list. Detail's second call skips this, so its click lands on the
            // thumbnail that is already listed.
            if (fresh) Do("click ItemButton");
            // Collects the icon lines of the listed thumbnails in their shown order; the click
            // below addresses a thumbnail by its place in this order.
            var icons = Show().Split('\n').Where(l => l.Contains("UIItemThumbnail(Clone)/Icon")).ToList();
            // The icon line carries the item as <item_N>, so item 10101 matches '<item_10101>'.
            var index = icons.FindIndex(l => l.Contains($"<item_{item}>"));
            Assert.True(index >= 0, $"no thumbnail of {item}");
            // Sends the zero-based position, so the third icon line gives
            // UIItemThumbnail(Clone)#2.
            Do($"click UIItemThumbnail(Clone)#{index}");
        }

        public void Detail(int item)
        {
            // Selects the item from a fresh list, then clicks the same thumbnail again without
            // reopening the list; callers then use the detail container's buttons and close it
            // with DetailClose.
            Equip(item);
            Equip(item, false);
        }

        public void Pick(params string[] names)
        {
            // Each name gets its own batch of click and Close, so the popup from one pickup is
            // shut before the next name is clicked.
            foreach (var name in names) Do("click " + name, Close);
        }

        public void BackTo(int screen)
        {
            // Steps back by MoveLeftDown until the target screen shows, at most six times, so a
            // wrong route ends in the assertion below and does not loop. Each check costs a show.
            for (int i = 0; i < 6 && Screen() != screen; i++) Do("click MoveLeftDown");
            Assert.Equal(screen, Screen());
        }

        /// <summary>
        /// Screens that form loops, listed in MoveRight order: the first ring holds the 10000
        /// screens and the second the 20000 ones.
        /// </summary>
        private static readonly int[][] Rings = { new[] { 10100, 10200, 10500, 10400, 10300 }, new[] { 20100, 20200, 20300, 20400 } };

        public void Ring(int screen)
        {
            // First throws if the target is in neither ring. The current screen must be in the
            // same ring for the step count to hold.
            var ring = Rings.First(r => r.Contains(screen));
            // Forward distance around the ring. From 10100 (index 0) to 10400 (index 3) in the
            // five-screen ring it is (3 - 0 + 5) % 5 = 3.
            var steps = (Array.IndexOf(ring, screen) - Array.IndexOf(ring, Screen()) + ring.Length) % ring.Length;
            // Takes the shorter way: 3 forward against 2 back, so MoveLeft is sent twice. A tie
            // goes right, and 0 steps sends no move at all.
            Do(Enumerable.Repeat(steps <= ring.Length - steps ? "click MoveRight" : "click MoveLeft", Math.Min(steps, ring.Length - steps)).ToArray());
            Assert.Equal(screen, Screen());
        }

        public void Dispose()
        {
            // Asks the Player to quit, closes its input, then waits up to ten seconds for it to
            // exit.
            process.StandardInput.WriteLine("quit");
            process.StandardInput.Close();
            process.WaitForExit(10000);
        }
    }

    public class PlaythroughTests
    {
        /// <summary>
        /// Closes an item detail left open by Detail.
        /// </summary>
        private const string DetailClose = "click UIItemDetailContainer(Clone)/UI/CloseButton";

        /// <summary>
        /// Prefixes each name with 'click ' so the result can be passed straight to Do.
        /// </summary>
        private static string[] Clicks(params string[] names) => names.Select(n => "click " + n).ToArray();

        [Fact]
        public void NewGameToTheGameClearByClicksAloneThroughTheEscapeEndingAndAGameOver()
        {
            using var s = new PlayerSession();
            // The waits before and after StartButton let the opening and the intro play out before
            // the tutorial is closed.
            s.Do("wait 4", "click StartButton", "wait 25", "click UITutorialContainer(Clone)/CloseButton", "click MoveUp");
            s.Pick("SmallKey", "Matches");
            s.BackTo(10100); s.Ring(10500); s.Do("click MoveUp"); s.Equip(10101); s.Do("click Door"); s.Pick("FuseBoxKey", "CrumpledPaper");
            // Detail leaves the paper's detail open, so its OpenButton and PickupButton are
            // clicked there before DetailClose.
            s.Detail(12801); s.Do("click OpenButton", "click PickupButton", DetailClose);
            // The drawing gives the box code; the box holds the awl.
            s.BackTo(10500); s.Do("click ToKnife"); s.Equip(12802); s.Do("click SetMemoButton", "click MoveUp");
            // The eight turns are the box key's order; ScreenTests shows that two Rights alone
            // leave screen 10531 shut. The three-second wait lets the box open before ToBox.
            s.Do(Clicks("Right", "Left", "Left", "Right", "Right", "Right", "Left", "Left")); s.Do("wait 3", "click ToBox"); s.Pick("Awl");
            // The vise drops the lever knob; the knob unlocks the power panel, whose lights show the memo and the scope.
            s.BackTo(10500); s.Do("click ToVise", "click MoveUp"); s.Equip(11001); s.Do("click SetButton", "click SetButton", "wait 8");
            s.Pick("Totte", "DriverPickUpButton");
            s.BackTo(10500); s.Ring(10200); s.Do("click ToPowerPanel", "click MoveUp"); s.Equip(11101);
            // BackButton leaves the knob view after the unlock; each short wait lets a screen
            // change finish before the next click.
            s.Do("click TotteSetButton", "click TotteUnlockButton", "wait 1", "click BackButton", "wait 1");
            s.Do(Clicks("PanelOpenButton", "Switch1", "Switch3", "PanelCloseButton")); s.BackTo(10200); s.Do("click ToUpperWall"); s.Pick("Memo");
            s.BackTo(10200); s.Ring(10500); s.Do("click MoveUp", "click Door"); s.Pick("Scope");
            s.BackTo(10500); s.Do("click ToKnife"); s.Equip(10601); s.Do("click CutButton", "wait 4", "click UIItemPickupContainer(Clone)/CloseButton");
            // With the first item's detail open, the second item is selected without reopening the
            // list, and MixButton joins the two.
            s.Detail(11001); s.Equip(11301, false); s.Do("click MixButton", DetailClose);
            // Hook -> drain -> drawer handle -> fuse and screwdriver; the ladder hatch; the rusty box upstairs.
            s.BackTo(10500); s.Ring(10400); s.Do("click ToDrain"); s.Equip(11401);
            s.Do("click MoveOrSetButton", "click PickupStartButton", "wait 6", "click UIItemPickupContainer(Clone)/CloseButton");
            s.BackTo(10400); s.Ring(10300); s.Do("click ToDesk", "click MoveUp"); s.Equip(11501); s.Do("click HandleSetButton"); s.Pick("Fuse", "Screwdriver");
            s.BackTo(10320); s.Do("click ToDeskTop"); s.Pick("Newspaper", "Book");
            s.BackTo(10300); s.Do("click ToLadder", "click Up", "wait 1", "click ToHatch", "click MoveUp"); s.Equip(11801);
            s.Do("click ScrewButton", "wait 2", "click UnlockButton", "wait 2", "click MoveLeftDown", "click OpenButton", "wait 2", "click Climb", "wait 1");
            s.Do("click MoveLeft"); s.Ring(20200); s.Do("click ToRustBox"); s.Equip(11801); s.Do(Clicks("Screw0", "Screw1", "Screw2", "Screw3", "OpenButton"));
            s.Pick("Fuse", "Spanner"); s.BackTo(20200); s.Ring(20300); s.Do("click MoveUp"); s.Pick("PuzzleBox");
            // DownButton returns downstairs, as ScreenTests checks from 20410 to 10332; MoveLeft
            // then steps back onto the lower ring.
            s.BackTo(20300); s.Ring(20400); s.Do("click MoveUp", "click DownButton", "wait 4", "click MoveLeft");
            // Power, and a ride upstairs that leaves the shaft open downstairs.
            s.Ring(10400); s.Do("click ToFuseBox"); s.Equip(10301); s.Do("click UnlockButton", "click OpenButton");
            // Fuse 11701 goes in slot 3 and 10901 in slot 2 before the lever, in the same order
            // ScreenTests uses.
            s.Equip(11701); s.Do("click Fuse3Slot"); s.Equip(10901); s.Do("click Fuse2Slot", "click Lever");
            // The first ride: twenty seconds for the car, then the upper doors are closed and
            // 2FMove is clicked.
            s.BackTo(10400); s.Do("click MoveUp", "click IntoCar", "click Lever", "wait 20", "click 2FDoorClose", "click 2FMove", "wait 1");
            s.Ring(20400); s.Do("click MoveUp", "click DownButton", "wait 4", "click MoveLeft"); s.Ring(10400);
            s.Do("click MoveUp", "click ToCrack"); s.Equip(11601); s.Do("click FireButton", "wait 2", "click ItemPickupButton", "click UIItemPickupContainer(Clone)/CloseButton");
            // The upper wall shows the wood box code; the wood box holds coins and the crank.
            s.BackTo(10400); s.Ring(10200); s.Do("click ToUpperWall", "click MoveUp"); s.Equip(12201); s.Do("click Bolt");
            s.BackTo(10200); s.Do("click ToWoodBox", "click MoveUp"); s.Equip(12101); s.Do("click LockButton");
            // The slider code. ScreenTests shows that submitting without it leaves the box locked.
            s.Do(Clicks("Row0Left", "Row0Left", "Row0Left", "Row1Right", "Row1Right", "Row1Right", "Row2Right", "Row2Right", "SubmitButton", "BackButton"));
            s.Do("wait 1", "click ToInside"); s.Pick("Coins", "Crank");
            s.BackTo(10200); s.Ring(10400); s.Do("click MoveUp", "click ToPit", "click MoveUp"); s.Equip(12401);
            s.Do("click SetCrankButton", "click ExecuteButton", "wait 8", "click MoveLeftDown", "click ToDuct"); s.Equip(12201);
            s.Do(Clicks("Screw0", "Screw1", "Screw2", "Screw3", "PanelGetButton", "UIItemPickupContainer(Clone)/CloseButton"));
            s.Detail(13501); s.Do("click TurnButton", "click ItemPickButton", DetailClose);
            s.BackTo(10400); s.Do("click ToPicture", "click MoveUp"); s.Equip(12201); s.Do("click Bolt1", "click Bolt2", "click BackButton", "wait 1");
            // The switch lock, the padlock and the iron bar behind the door.
            s.BackTo(10400); s.Ring(10200); s.Do("click MoveUp", "click Lock1"); s.Do(Clicks("Switch0", "Switch3", "Switch4", "Switch5", "Switch7", "Submit"));
            s.Do("wait 4", "click UnlockButton", "wait 3"); s.Pick("Padlock"); s.Do("click BackButton", "wait 1", "click ItemPickupButton"); s.Pick("IronBar");
            s.Detail(10102); s.Do("click PickUpButton"); s.Equip(13302, false); s.Do("click MixButton", DetailClose);
            // The iron bar stops the car halfway: the key box; out through the upper door; the jump, a fall, the roof.
            s.BackTo(10200); s.Ring(10300); s.Do("click ToLadder", "click Up", "wait 4", "click MoveLeft"); s.Ring(20100);
            s.Do("click ToHole"); s.Equip(12301); s.Do("click SetIronBarButton"); s.BackTo(20100);
            s.Do("click IntoCar", "click Lever", "wait 20", "click ToKeyBox"); s.Equip(12601); s.Do("click Screw1", "click Screw2", "wait 4"); s.Pick("ToolboxKey");
            // The jump from the shaft and the climb lead to the game-over screen checked below;
            // its BackButton returns into play.
            s.BackTo(10411); s.Do("click 2FDoorClose", "click 2FMove", "wait 1", "click ToShaft", "click MoveUp", "click JumpButton", "click YesButton", "wait 8");
            s.Do("click MoveRight", "click Climb", "wait 3");
            Assert.Contains("UIGameOverContainer(Clone)/BackButton [clickable]", s.Show());
            s.Do("click UIGameOverContainer(Clone)/BackButton", "wait 2", "click MoveUp"); s.Pick("RoundPiece");
            s.Do("click Hatch", "wait 1", "click Lever", "wait 10", "click 2FDoorClose", "click 2FMove", "wait 1");
            s.Ring(20200); s.Do("click MoveUp"); s.Equip(12701); s.Do("click UnlockButton"); s.Pick("PickupItemButton");
            // The chain: down, locked in the duct, up; the raised box holds the last piece of the puzzle box.
            s.BackTo(20200); s.Ring(20100); s.Do("click ToChain", "click BarButton", "wait 8"); s.BackTo(20100); s.Ring(20400);
            s.Do("click MoveUp", "click DownButton", "wait 4", "click MoveLeft"); s.Ring(10400);
            s.Do("click MoveUp", "click ToPit", "click ToDuct"); s.Equip(13301); s.Do("click SetChainLockButton"); s.BackTo(10400); s.Ring(10300);
            s.Do("click ToLadder", "click Up", "wait 4", "click MoveLeft"); s.Ring(20100); s.Do("click ToChain", "click BarButton", "wait 8"); s.BackTo(20100);
            s.Ring(20400); s.Do("click MoveUp", "click DownButton", "wait 4", "click MoveLeft"); s.Ring(10400); s.Do("click MoveUp", "click ToPit"); s.Pick("SquarePiece");
            s.Detail(11901);
            // Each piece is selected in the open puzzle-box detail and placed on its anchor: 12901
            // on Anchor4, 11201 on Anchor2 and 12001 on Anchor6.
            foreach (var (item, anchor) in new[] { (12901, 4), (11201, 2), (12001, 6) })
            {
                s.Equip(item, false);
                s.Do($"click Anchor{anchor}");
            }
            s.Do("click Submit", "wait 1", "click OpenButton", "click BrushPickupButton", DetailClose);
            s.BackTo(10400); s.Ring(10200); s.Do("click ToWoodBox", "click MoveUp"); s.Equip(13001); s.Do("click UseBrushButton", "wait 8");
            s.BackTo(10200); s.Ring(10400); s.Do("click ToPicture", "click ToPanel"); s.Equip(13001); s.Do("click BrushButton", "wait 7"); s.Pick("PicturePage");
            // Snow, fire, hot water, the bucket and the battery; the remote lights the page with the book's code.
            s.BackTo(10400); s.Ring(10200); s.Do("click MoveUp", "click Outside"); s.Equip(10801); s.Do("click Snow", "click UIItemPickupContainer(Clone)/CloseButton");
            s.BackTo(10200); s.Ring(10300); s.Do("click MoveUp", "click OpenButton"); s.Equip(10209); s.Do("click SetNewspaperButton"); s.Equip(11601);
            s.Do("click SetFireButton", "wait 7"); s.Equip(10802); s.Do("click SetCupButton", "wait 6", "click SetCupButton", "click UIItemPickupContainer(Clone)/CloseButton");
            s.BackTo(10300); s.Ring(10200); s.Do("click ToLowerWall", "click MoveUp"); s.Equip(10803);
            s.Do("click BucketButton", "wait 1", "click FallDownButton", "wait 3"); s.Pick("Battery");
            s.BackTo(10200); s.Ring(10500); s.Do("click MoveLeftUp"); s.Pick("Remote"); s.BackTo(10500); s.Detail(10701);
            s.Do("click ReverseButton", "click BackOpenButton"); s.Equip(10501, false);
            // Switches 1, 2 and 4, after the battery and before Submit, are the code that
            // ScreenTests stores as 'Key_PressSwitchIndexs:1-2-4' for the upper room.
            s.Do(Clicks("BatterySetButton", "ReverseButton", "Switch1", "Switch2", "Switch4", "Submit", "UIItemDetailContainer(Clone)/UI/CloseButton"));
            s.Ring(10300); s.Do("click ToLadder", "click Up", "wait 4", "click MoveLeft"); s.Ring(20300);
            s.Do("click MoveUp", "click MoveUp", "click Switch", "wait 2"); s.Pick("TornPage");
            s.BackTo(20300); s.Ring(20400); s.Do("click MoveUp", "click DownButton", "wait 4", "click MoveLeft");
            // The book: its code, its clasp, the door key, the first picture.
            s.Detail(12501);
            // Each wheel moves one step per command, so the counts are distances from where the
            // wheels start. MoveLockupButton opens the lock view first.
            s.Do(new[] { "click MoveLockupButton" }.Concat(Enumerable.Repeat("click Alphabet0/Up", 8)).Concat(Enumerable.Repeat("click Alphabet1/Down", 13))
                .Concat(Enumerable.Repeat("click Alphabet2/Up", 12)).Concat(Enumerable.Repeat("click Alphabet3/Up", 4)).ToArray());
            s.Do("wait 3", "click UnlockBookClaspButton", "click MoveBookOpenButton", "click Page0/Right", "click Page1/Right", "click KeyPickupButton", DetailClose);
            s.Detail(12501); s.Do("click MoveBookOpenButton"); s.Equip(13601, false); s.Do("click PictureButton", DetailClose);
            // The escape ending, and back into the game.
            s.Ring(10200); s.Do("click MoveUp", "click KeyHole"); s.Equip(13201); s.Do("click UnlockButton", "wait 6", "click EscapeButton", "wait 4");
            // Checks the ending's message; its BackButton then returns play to screen 10210
            // instead of the title.
            Assert.Contains("UINormalEndContainer(Clone)/Message \"You escaped... but is that all?\"", s.Show());
            s.Do("click UINormalEndContainer(Clone)/BackButton", "wait 3");
            Assert.Equal(10210, s.Screen());
            // The second picture: the game clear, then the title through the splash with the game reset.
            s.Detail(12501); s.Do("click MoveBookOpenButton"); s.Equip(13701, false); s.Do("click PictureButton", "wait 30");
            Assert.Contains("UIGameClearContainer(Clone)/UI/TitleButton [clickable]", s.Show());
            // The two shows in this batch are read back as title[0], taken right after the click,
            // and title[1], taken five seconds later.
            var title = Save.Shows(s.Do("click UIGameClearContainer(Clone)/UI/TitleButton", "show", "wait 5", "show"));
            Assert.Contains("UISprashContainer(Clone)", title[0]);
            // Continue is not clickable here, unlike after the escape ending in ScreenTests.
            Assert.Contains("UITitleContainer(Clone)/ContinueButton [not clickable]", title[1]);
            Assert.DoesNotContain("UIGameClearContainer", title[1]);
        }
    }
}
