/*
 * Plays one puzzle per test in the Player and checks what the run prints. Each run starts from a
 * position built with At and chained Item, Flags and Set calls, and LastShow or Shows pick out the
 * printed state. Most tests run the puzzle twice: once without the item or flag it needs, to show
 * it stays shut, and once with it, to show it opens. Item use goes through With and Equip: the
 * list is opened once at the start, then each Equip clicks a thumbnail. Several codes and orders
 * here match the steps of the full playthrough.
 */
using Xunit;
using static Game.Tests.Save;

namespace Game.Tests
{
    /// <summary>Each screen class's puzzle, played through the Player from a saved game that stands before it.</summary>
    public class ScreenTests
    {
        /// <summary>
        /// Clicks a thumbnail with no position given, unlike PlayerSession.Equip, which picks one
        /// by its icon. When a run holds several items, as in the fuse box and stove tests, they
        /// are added in the reverse of the order they are used.
        /// </summary>
        private const string Equip = "click UIItemThumbnail(Clone)";
        /// <summary>
        /// Opens the item list; With puts it first, once per run.
        /// </summary>
        private static readonly string[] List = { "click ItemButton" };

        /// <summary>
        /// Prepends List, so With(Equip, ...) opens the list and then clicks a thumbnail; a later
        /// Equip in the same run sends no second ItemButton.
        /// </summary>
        private static string[] With(params string[] commands) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(List, commands));

        [Fact]
        public void SwitchLockOpensOnItsCodeAndResetsOnAWrongOne()
        {
            // The wrong code, 0 and 1, leaves the run on lock screen 10212. The right one, 0, 3,
            // 4, 5 and 7, is the code the playthrough enters, and it reaches screen 10211's
            // Openable.
            var wrong = LastShow(At(10212).Play("click Switch0", "click Switch1", "click Submit", "wait 1", "show"));
            Assert.Contains("Screen10212(Clone)/Switch1/Image", wrong);
            var good = LastShow(At(10212).Play("click Switch0", "click Switch3", "click Switch4", "click Switch5", "click Switch7", "click Submit", "wait 4", "show"));
            Assert.Contains("Screen10211(Clone)/Openable", good);
        }

        [Fact]
        public void PadlockFallsOnlyAfterTheSwitchLockAndOpensTheDoor()
        {
            // Without the switch lock's Key_Unlock flag on 10212, UnlockButton drops no padlock.
            // With it, the padlock is taken and door screen 10210 shows Outside.
            Assert.DoesNotContain("Padlock", LastShow(At(10211).Play("click UnlockButton", "wait 3", "show")));
            var output = At(10211).Flags(10212, "Key_Unlock").Play("click UnlockButton", "wait 3", "click Padlock", "click BackButton", "wait 2", "show");
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Padlock\"", output);
            Assert.Contains("Screen10210(Clone)/Opened/Outside [clickable]", LastShow(output));
        }

        [Fact]
        public void DoorKeyUnlocksTheDoorAndTheEscapeEndingLeadsBackOrToTheTitle()
        {
            // Without the door key in the inventory, the escape button does not appear.
            Assert.DoesNotContain("EscapeButton", LastShow(At(10216).Play("click UnlockButton", "wait 6", "show")));
            var unlocked = LastShow(At(10216).Item(13201).Play(With(Equip, "click UnlockButton", "wait 6", "show")));
            Assert.Contains("Screen10210(Clone)/State10/EscapeButton [clickable]", unlocked);
            // With 10216 already unlocked, the escape ending's BackButton returns to screen 10210
            // and its container is gone; the run below takes TitleButton instead and reaches a
            // title where Continue is clickable.
            var end = At(10210).Flags(10216, "Key_Unlock").Play("click EscapeButton", "wait 4", "show", "click BackButton", "wait 3", "show");
            Assert.Contains("UINormalEndContainer(Clone)/Message \"You escaped... but is that all?\"", end);
            Assert.Contains("Screen10210(Clone)", LastShow(end));
            Assert.DoesNotContain("UINormalEndContainer", LastShow(end));
            var title = LastShow(At(10210).Flags(10216, "Key_Unlock").Play("click EscapeButton", "wait 4", "click TitleButton", "wait 6", "show"));
            Assert.Contains("UITitleContainer(Clone)/ContinueButton [clickable]", title);
            // The ending's music, due 6 s after it opened, does not start on the title.
            Assert.DoesNotContain("sound sound_author_b", title);
        }

        [Fact]
        public void BoxKeyTurnsInItsOrderOnly()
        {
            // Two Rights, the start of the order, leave the box shut; the full eight-turn order
            // opens it after the three-second wait.
            Assert.Contains("Screen10531(Clone)", LastShow(At(10531).Play("click Right", "click Right", "wait 1", "show")));
            var open = LastShow(At(10531).Play("click Right", "click Left", "click Left", "click Right", "click Right", "click Right", "click Left", "click Left", "wait 3", "show"));
            Assert.Contains("Screen10530(Clone)/BoxOpen/ToBox [clickable]", open);
        }

        [Fact]
        public void WoodBoxTakesTheKeyThenTheSliderCode()
        {
            // Submitting with the sliders untouched keeps the lock in State1 and offers no
            // BackButton.
            var wrong = LastShow(At(10241).Item(12101).Play(With(Equip, "click LockButton", "click SubmitButton", "show")));
            Assert.Contains("State1/SubmitButton", wrong);
            Assert.DoesNotContain("BackButton", wrong);
            // Row 0 three steps left, row 1 three right and row 2 two right: the same code the
            // playthrough enters.
            var open = LastShow(At(10241).Item(12101).Play(With(Equip, "click LockButton", "click Row0Left", "click Row0Left", "click Row0Left",
                "click Row1Right", "click Row1Right", "click Row1Right", "click Row2Right", "click Row2Right", "click SubmitButton",
                "click BackButton", "wait 2", "show")));
            Assert.Contains("Screen10240(Clone)/Opened/ToInside [clickable]", open);
            // Solved on an earlier visit, the box still opens by its back button.
            Assert.Contains("Screen10241(Clone)/BackButton [clickable]", LastShow(At(10241).Flags(10241, "Key_Unlock1", "Key_Unlock2").Play("show")));
        }

        [Fact]
        public void PowerPanelNeedsTheKnobThenItsSwitchesLightTheWalls()
        {
            // Without the knob, the set button stays clickable in State0 and nothing is unlocked.
            var locked = LastShow(At(10231).Play("click TotteSetButton", "click TotteUnlockButton", "wait 1", "show"));
            Assert.Contains("Screen10231(Clone)/State0/TotteSetButton [clickable]", locked);
            Assert.DoesNotContain("Unlocked", locked);
            var panel = LastShow(At(10231).Item(11101).Play(With(Equip, "click TotteSetButton", "click TotteUnlockButton", "wait 1",
                "click BackButton", "wait 2", "click PanelOpenButton", "click Switch1", "show")));
            Assert.Contains("State2/PanelOpen/Switch1/Image", panel);
            // Flags alone light the wall: switch index 1 pressed on 10230 makes the Memo on 10220
            // clickable without playing the panel.
            Assert.Contains("Screen10220(Clone)/Light1/Memo [clickable]",
                LastShow(At(10220).Flags(10230, "Key_SetTotte", "Key_Unloc", "Key_PressSwitchIndexs:1").Play("show")));
        }

        [Fact]
        public void FuseBoxTakesItsKeyAndBothFusesThenTheLever()
        {
            // Opening before the key is used leaves the box short of State3.
            Assert.DoesNotContain("State3", LastShow(At(10420).Play("click OpenButton", "wait 2", "show")));
            // Items are added as 10901, 11701 and 10301, the reverse of their use: the key
            // unlocks, then fuse 3 and fuse 2 are set, each after its own Equip.
            var on = LastShow(At(10420).Item(10901).Item(11701).Item(10301).Play(With(Equip, "click UnlockButton", "click OpenButton",
                Equip, "click Fuse3Slot", Equip, "click Fuse2Slot", "click Lever", "show")));
            // State5 with LeverDown is the powered box; the elevator test uses the LeverDown flag
            // on 10420 to stand for this.
            Assert.Contains("Screen10420(Clone)/State5/LeverDown", on);
        }

        [Fact]
        public void ElevatorRidesOnlyWithPowerAndClosedDoors()
        {
            // With no power flag, the lever in the car only shows a message.
            Assert.Contains("\"There is no power.\"", LastShow(At(10411).Play("click Lever", "wait 2", "show")));
            Assert.Contains("\"Close the doors first.\"", LastShow(At(10411).Flags(10420, "LeverDown").Play("click 1FDoorClose", "click Lever", "wait 2", "show")));
            // The full ride from 10410 ends upstairs on 20100, with the car there.
            var up = LastShow(At(10410).Flags(10420, "LeverDown").Play("click IntoCar", "click Lever", "wait 20", "click 2FDoorClose", "click 2FMove", "wait 2", "show"));
            Assert.Contains("Screen20100(Clone)/CarHere/IntoCar [clickable]", up);
            // Floor 1 with the iron bar set upstairs: after the 25-second ride the car stops at
            // the middle, where the key box screws can be reached. Without these flags they are
            // absent.
            var middle = LastShow(At(10411).Flags(10420, "LeverDown").Flags(10411, "Key_Floor:1").Flags(20110, "Key_SetIronBar")
                .Play("click Lever", "wait 25", "click ToKeyBox", "wait 1", "show"));
            Assert.Contains("Screen10416(Clone)/AtMiddle/Screw1 [clickable]", middle);
            Assert.DoesNotContain("Screw1", LastShow(At(10411).Play("click ToKeyBox", "wait 1", "show")));
        }

        [Fact]
        public void StoveBurnsTheNewspaperAndBoilsTheSnow()
        {
            // A match with no newspaper in the stove lights no fire.
            Assert.DoesNotContain("FireLight", LastShow(At(10310).Item(11601).Play(With("click OpenButton", Equip, "click SetFireButton", "wait 5", "show"))));
            // The items are used newspaper, match, then can. The second SetCupButton, after six
            // seconds, takes the can back as hot water.
            var output = At(10310).Item(10802).Item(11601).Item(10209).Play(With("click OpenButton", Equip, "click SetNewspaperButton",
                Equip, "click SetFireButton", "wait 7", Equip, "click SetCupButton", "wait 6", "click SetCupButton", "wait 1", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Can of hot water\"", output);
            Assert.DoesNotContain("Error:", output);
        }

        [Fact]
        public void BucketTakesHotWaterAndFallsToShowTheBattery()
        {
            // Without the hot can, the bucket only says the water is cold.
            Assert.Contains("\"The water is cold.\"", LastShow(At(10215).Play("click BucketButton", "show")));
            // With the hot can, FallDownButton drops the bucket and the battery can be taken.
            var output = At(10215).Item(10803).Play(With(Equip, "click BucketButton", "wait 1", "click FallDownButton", "wait 2", "click Battery", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Battery\"", output);
        }

        [Fact]
        public void SnowFillsTheEmptyCan()
        {
            // Clicking the snow without the empty can opens no pickup.
            Assert.DoesNotContain("UIItemPickupContainer", LastShow(At(10213).Play("click Snow", "show")));
            var output = At(10213).Item(10801).Play(With(Equip, "click Snow", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Can of snow\"", LastShow(output));
        }

        [Fact]
        public void DrawerOpensWithItsHandle()
        {
            // Without the handle only a message shows; with 11501 the drawer reaches State4 and
            // the screwdriver is clickable.
            Assert.Contains("\"There is no handle.\"", LastShow(At(10321).Play("click HandleSetButton", "show")));
            Assert.Contains("State4/Screwdriver [clickable]", LastShow(At(10321).Item(11501).Play(With(Equip, "click HandleSetButton", "show"))));
        }

        [Fact]
        public void DrainGivesTheHandleToTheHook()
        {
            // Without the hook, MoveOrSetButton leads to a view whose Button only gives the
            // too-deep message.
            Assert.Contains("\"Too deep to reach by hand.\"", LastShow(At(10440).Play("click MoveOrSetButton", "wait 1", "click Button", "show")));
            var output = At(10440).Item(11401).Play(With(Equip, "click MoveOrSetButton", "click PickupStartButton", "wait 6", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Drawer handle\"", output);
        }

        [Fact]
        public void ViseDropsTheKnobAndGivesTheAwlBack()
        {
            // The set button is clicked twice, then the run waits eight seconds for the drop. The
            // first show catches the knob's pickup and the last one the awl's.
            var output = At(10521).Item(11001).Play(With(Equip, "click SetButton", "click SetButton", "wait 8", "click Totte", "show",
                "click UIItemPickupContainer(Clone)/CloseButton", "click DriverPickUpButton", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Lever knob\"", output);
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Awl\"", LastShow(output));
            // Once the knob has dropped, the set button starts no second drop.
            var dropped = LastShow(At(10521).Flags(10520, "Key_IsSetDriver", "Key_ItemDroped").Play("click SetButton", "wait 2", "show"));
            Assert.Contains("Screen10521(Clone)/SetButton [clickable]", dropped);
        }

        [Fact]
        public void KnifeCutsTheStringAndTakesTheMemo()
        {
            // With nothing set, the knife will not cut. Placing memo 12802 shows the box code, and
            // the cut then gives the string.
            Assert.Contains("\"The knife is stuck fast.\"", LastShow(At(10530).Play("click CutButton", "show")));
            var output = At(10530).Item(10601).Item(12802).Play(With(Equip, "click SetMemoButton", "show", Equip, "click CutButton", "wait 4", "show"));
            Assert.Contains("Screen10530(Clone)/MemoPlaced/BoxCode", output);
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"String\"", LastShow(output));
        }

        [Fact]
        public void LadderHatchOpensAfterTheClaspAndLeadsUpAndDown()
        {
            // The clasp is unscrewed and unlocked, then the hatch is opened and climbed. shows[0]
            // is read upstairs on 20410, and shows[1] is read back down on 10332 after DownButton.
            var output = At(10335).Item(11801, 5).Play(With(Equip, "click ScrewButton", "wait 2", "click UnlockButton", "wait 2",
                "click MoveLeftDown", "wait 1", "click OpenButton", "wait 2", "click Climb", "wait 2", "show", "click DownButton", "wait 4", "show"));
            var shows = Shows(output);
            Assert.Contains("Screen20410(Clone)/State3/DownButton [clickable]", shows[0]);
            Assert.Contains("Screen10332(Clone)", shows[1]);
        }

        [Fact]
        public void CrankRaisesTheDuctDoor()
        {
            // The crank and an eight-second wait raise the door, so stepping back shows the duct
            // entry clickable on 10412.
            var output = At(10413).Item(12401).Play(With(Equip, "click SetCrankButton", "click ExecuteButton", "wait 8", "click MoveLeftDown", "wait 1", "show"));
            Assert.Contains("Screen10412(Clone)/State1/ToDuct [clickable]", LastShow(output));
        }

        [Fact]
        public void CrackNeedsAMatchToShowTheKey()
        {
            // Without a match, the crack shows no pickup button; with 11601 it yields the brass
            // key.
            Assert.DoesNotContain("ItemPickupButton", LastShow(At(10414).Play("click FireButton", "wait 2", "show")));
            var output = At(10414).Item(11601).Play(With(Equip, "click FireButton", "wait 2", "click ItemPickupButton", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Brass key\"", output);
        }

        [Fact]
        public void DuctPanelComesOffAfterFourScrewsAndTheChainLockNeedsTheLoweredChain()
        {
            // All four screws come out before PanelGetButton gives the panel.
            var output = At(10415).Item(12201, 3).Play(With(Equip, "click Screw0", "click Screw1", "click Screw2", "click Screw3", "click PanelGetButton", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Metal panel\"", output);
            // The chain lock needs the Key_IsDowned flag on 20120; without it, only the
            // out-of-reach message shows.
            Assert.Contains("\"The chain is out of reach.\"", LastShow(At(10415).Item(13301).Play(With(Equip, "click SetChainLockButton", "show"))));
            var locked = LastShow(At(10415).Item(13301).Flags(20120, "Key_IsDowned").Play(With(Equip, "click SetChainLockButton", "show")));
            Assert.Contains("Screen10415(Clone)/ChainLock/Image", locked);
        }

        [Fact]
        public void ChainGoesDownAndRaisesTheBoxOnceLocked()
        {
            // Two pulls on the bar, without the duct's chain lock, raise no box.
            Assert.DoesNotContain("Box/Image", LastShow(At(20120).Play("click BarButton", "wait 8", "click BarButton", "wait 8", "show")));
            // With the chain down and locked at 10415, one pull raises the box.
            var up = LastShow(At(20120).Flags(20120, "Key_IsDowned").Flags(10415, "Key_SetChainLock").Play("click BarButton", "wait 8", "show"));
            Assert.Contains("Screen20120(Clone)/Box/Image", up);
        }

        [Fact]
        public void HoleTakesTheIronBarAndGivesItBack()
        {
            // shows[0] is read after the bar is set and shows[1] after it is taken back, so the
            // hole moves from State2 back to State1.
            var output = At(20110).Item(12301).Set(11001, "IsPicked", true).Play(With(Equip, "click SetIronBarButton", "show", "click PickupIronBarButton", "show"));
            var shows = Shows(output);
            Assert.Contains("Screen20110(Clone)/State2/PickupIronBarButton [clickable]", shows[0]);
            Assert.Contains("Screen20110(Clone)/State1/SetIronBarButton [clickable]", shows[1]);
        }

        [Fact]
        public void KeyBoxOpensAfterTwoCoinScrews()
        {
            var middle = At(10416).Item(12601, 2).Flags(10411, "Key_Floor:2");
            // One screw is not enough and the key box stays closed. Both screws, each after its
            // own Equip, show the toolbox key in State1.
            Assert.DoesNotContain("ToolboxKey", LastShow(middle.Play(With(Equip, "click Screw1", "wait 4", "show"))));
            var output = At(10416).Item(12601, 2).Flags(10411, "Key_Floor:2").Play(With(Equip, "click Screw1", Equip, "click Screw2", "wait 4", "show"));
            Assert.Contains("Screen10416(Clone)/AtMiddle/State1/ToolboxKey [clickable]", LastShow(output));
        }

        [Fact]
        public void ToolboxOpensWithItsKey()
        {
            // Without the toolbox key nothing can be picked; with 12701 the box gives the empty
            // can.
            Assert.DoesNotContain("PickupItemButton", LastShow(At(20210).Play("click UnlockButton", "show")));
            var output = At(20210).Item(12701).Play(With(Equip, "click UnlockButton", "click PickupItemButton", "show"));
            Assert.Contains("UIItemPickupContainer(Clone)/Text \"Empty can\"", output);
        }

        [Fact]
        public void RustyBoxOpensAfterFourScrews()
        {
            // One screw out leaves the box closed; all four open it to the spanner.
            Assert.DoesNotContain("State1", LastShow(At(20220).Item(11801, 5).Play(With(Equip, "click Screw0", "click OpenButton", "show"))));
            var output = At(20220).Item(11801, 5).Play(With(Equip, "click Screw0", "click Screw1", "click Screw2", "click Screw3", "click OpenButton", "show"));
            Assert.Contains("Screen20220(Clone)/State1/Spanner [clickable]", LastShow(output));
        }

        [Fact]
        public void PictureComesOffWithTwoBoltsAndItsPanelIsCleaned()
        {
            // With both bolts out, BackButton returns to 10430 with ToPanel reachable, and both
            // bolt flags let a later visit leave by its back button.
            var opened = LastShow(At(10431).Item(12201, 3).Play(With(Equip, "click Bolt1", "click Bolt2", "click BackButton", "wait 2", "show")));
            Assert.Contains("Screen10430(Clone)/Bolt1Out/Bolt2Out/ToPanel [clickable]", opened);
            Assert.Contains("Screen10431(Clone)/BackButton [clickable]", LastShow(At(10431).Flags(10431, "Key_Unlock1", "Key_Unlock2").Play("show")));
            // Without the brush, the panel only says it is dusty; the brush and a seven-second
            // wait reveal the picture page.
            Assert.Contains("\"Too dusty to see.\"", LastShow(At(10432).Play("click BrushButton", "show")));
            var clean = LastShow(At(10432).Item(13001, 2).Play(With(Equip, "click BrushButton", "wait 7", "show")));
            Assert.Contains("Screen10432(Clone)/State2/PicturePage [clickable]", clean);
        }

        [Fact]
        public void BoltOnTheUpperWallComesOffWithTheSpanner()
        {
            // The spanner removes the bolt and shows the SliderCode that the wood box test enters.
            Assert.Contains("Screen10221(Clone)/State1/SliderCode", LastShow(At(10221).Item(12201, 3).Play(With(Equip, "click Bolt", "show"))));
        }

        [Fact]
        public void CabinetOpensWithTheSmallKey()
        {
            // The cabinet stays shut without the small key 10101.
            Assert.DoesNotContain("FuseBoxKey", LastShow(At(10510).Play("click Door", "show")));
            Assert.Contains("Screen10510(Clone)/State1/FuseBoxKey [clickable]", LastShow(At(10510).Item(10101).Play(With(Equip, "click Door", "show"))));
        }

        [Fact]
        public void IceAnswersTheHotCanOrANote()
        {
            // Without the hot can the ice will not move; with 10803 it steams.
            Assert.Contains("\"It will not move.\"", LastShow(At(10201).Play("click Ice", "show")));
            Assert.Contains("Screen10201(Clone)/State1/Steam", LastShow(At(10201).Item(10803).Play(With(Equip, "click Ice", "show"))));
        }

        [Fact]
        public void RemoteCodeLightsTheUpperRoom()
        {
            // The remote's attribute as comma-separated keys, with the switch indexes joined by
            // dashes. It matches the battery, switches 1, 2 and 4, and Submit from the
            // playthrough.
            var remote = "Key_SetBattery:,Key_IsSubmit:,Key_PressSwitchIndexs:1-2-4,";
            Assert.Contains("Screen20311(Clone)/State1/TornPage [clickable]", LastShow(At(20311).Set(10701, "Attribute", remote).Play("click Switch", "wait 2", "show")));
            // Without that attribute, the switch shows no torn page.
            Assert.DoesNotContain("TornPage", LastShow(At(20311).Play("click Switch", "wait 2", "show")));
        }

        [Fact]
        public void JumpAsksFirstAndNoKeepsThePlayerUpstairs()
        {
            var floor = At(20130).Flags(10411, "Key_Floor:2");
            // Answering No stays on 20130. Answering Yes, in the run below, shows the question
            // and, after six seconds, the roof screen 30100.
            var no = LastShow(floor.Play("click JumpButton", "show", "click NoButton", "wait 1", "show"));
            Assert.Contains("Screen20130(Clone)", no);
            var output = At(20130).Flags(10411, "Key_Floor:2").Play("click JumpButton", "show", "click YesButton", "wait 6", "show");
            Assert.Contains("UISystemMessageContainer(Clone)/Message \"Jump onto the elevator roof?\"", output);
            Assert.Contains("Screen30100(Clone)", LastShow(output));
        }

        [Fact]
        public void FallEndsTheGameAndItsButtonsGoBackOrToTheTitle()
        {
            // The fall from 30101 opens the game-over screen and BackButton returns to 30100; from
            // 20101, JumpDown and then TitleButton reach the title.
            var back = At(30101).Play("click Climb", "wait 3", "show", "click BackButton", "wait 2", "show");
            Assert.Contains("UIGameOverContainer(Clone)/TitleButton/Text \"Title\"", back);
            Assert.Contains("Screen30100(Clone)", LastShow(back));
            Assert.Contains("UITitleContainer(Clone)", LastShow(At(20101).Play("click JumpDown", "wait 3", "click TitleButton", "wait 3", "show")));
        }
    }
}
