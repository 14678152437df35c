/*
 * Plays the room from a fresh start through the same command-driven Play that the other test
 * classes use. Each test checks the game's own singletons (viewers, item bar, gimmicks, windows,
 * timer) and the Play output log after each command. A test usually reaches its setup through the
 * debug menu, either RoomRun.Give or raw Add/Get/Move taps. The tests that check saving restart
 * the program on the same save and continue.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The room: walking, items, using them, hints, saving, the debug menu and the way out, played from the start.</summary>
    public class RoomTests
    {
        /// <summary>A new game from the title, NORMAL ("no") or EASY ("yes"), standing in the first view.</summary>
        static Play NewGame(string iEasy = "no")
        {
            // The RoomRun is not kept, only its Play, which the test disposes with using. Unlike
            // RoomRun's default, this helper starts on NORMAL ("no").
            return new RoomRun(iEasy).Play;
        }

        /// <summary>
        /// A sub view such as the safe or the closet is open exactly when the front viewer is the
        /// sub viewer.
        /// </summary>
        static bool IsSub() { return ViewerManager.GetInstance().getFrontViewer() == ViewerManager.GetInstance().getSubViewer(); }

        /// <summary>
        /// Slots count from 1, and an empty slot gives null here, where RoomRun.Bar gives ""
        /// instead.
        /// </summary>
        static string Slot(int iSlot) { Item item = Menu_ItemSlot.getInstamce().getItemSlot(iSlot).getItem(); return item?.getStringID(); }

        [Fact]
        public void ArrowsFlicksAndSubViewsWalkTheRoomAndHomeLeadsToTheTitle()
        {
            using var play = NewGame();
            // Worked walk: RightArrow goes North to East, flick left goes East to South, flick
            // right then LeftArrow go back to East and then North, and LeftArrow goes on to West.
            Assert.Equal("North", RoomRun.View());
            Assert.False(RoomRun.Shown("PrevArrow"));
            play.Do("tap RightArrow");
            Assert.Equal("East", RoomRun.View());
            play.Do("flick left");
            Assert.Equal("South", RoomRun.View());
            play.Do("flick right", "tap LeftArrow");
            Assert.Equal("North", RoomRun.View());
            play.Do("tap LeftArrow");
            Assert.Equal("West", RoomRun.View());
            // From West, two RightArrows pass North to reach East, which holds ToDesk. The desk
            // offers only PrevArrow, and flicking down from it returns to East.
            play.Do("tap RightArrow", "tap RightArrow", "tap ToDesk", "wait 1");
            Assert.Equal("Desk", RoomRun.View());
            Assert.True(RoomRun.Shown("PrevArrow"));
            Assert.False(RoomRun.Shown("LeftArrow") || RoomRun.Shown("RightArrow"));
            play.Do("flick down");
            Assert.Equal("East", RoomRun.View());

            // SafeFront opens the safe in the sub viewer. Both close and flick down leave it and
            // return to East.
            play.Do("tap SafeFront");
            Assert.True(IsSub());
            Assert.Equal("Safe", RoomRun.View());
            play.Do("tap close");
            Assert.False(IsSub());
            Assert.Equal("East", RoomRun.View());
            play.Do("tap SafeFront", "flick down");
            Assert.False(IsSub());
            Assert.Equal("East", RoomRun.View());

            play.Do("tap Btn_Home", "wait 2");
            Assert.Equal("TITLE", Application.loadedLevelName);
            Assert.Equal(0, Engine.ErrorCount);
        }

        [Fact]
        public void PickingUpFillsTheBarOpensTheItemWindowAndAnEighthIsRefused()
        {
            using var play = NewGame();
            // Items 13 to 19 take seven slots and fill the bar, so the driver behind the curtain
            // cannot be taken: NG sounds and gimmick 2 stays unfinished.
            RoomRun.Give(play, 13, 14, 15, 16, 17, 18, 19);
            // Since(mark) looks only at output written after this point, so earlier sounds cannot
            // satisfy the assertion.
            int mark = play.Output.Length;
            play.Do("tap Curtain", "tap Item_Driver");
            Assert.Contains("[sound] one shot SE_NG", play.Since(mark));
            Assert.False(RoomRun.Finished(2));
            Assert.True(RoomRun.Shown("Item_Driver"));

            // Release frees the seventh slot, so the driver then lands in slot 7. The pick-up also
            // opens its item window.
            play.Do("gui DEBUG", "tap Release", "gui DEBUG");
            Assert.Null(Slot(7));
            play.Do("tap Item_Driver");
            Assert.Equal("Driver", Slot(7));
            Assert.True(RoomRun.Finished(2));
            Assert.True(UIWindowManager.GetInstance().isOpen_ItemTextWindow());
            Assert.Equal("Driver", UIWindowManager.GetInstance().getItemWindowItem().getStringID());
            play.Do("tap Btn_Hint");
            Assert.Contains("A small screwdriver.", play.Player.Look());
            play.Do("flick down");
            Assert.False(UIWindowManager.GetInstance().isOpen());
        }

        [Fact]
        public void ASlotSelectsThenOpensItsWindowThenClosesAndACardKeyFlips()
        {
            using var play = NewGame();
            RoomRun.Give(play, 8);
            Menu_ItemSlot bar = Menu_ItemSlot.getInstamce();
            // The first tap on a slot selects its item, the second opens the item window, and the
            // third closes it and clears the selection.
            play.Do("tap Icon#1");
            Assert.Equal("CardKey01", bar.getSelectedItem().getStringID());
            Assert.False(UIWindowManager.GetInstance().isOpen());
            play.Do("tap Icon#1");
            Assert.Equal("CardKey01", UIWindowManager.GetInstance().getItemWindowItem().getStringID());
            play.Do("tap Icon#1");
            Assert.False(UIWindowManager.GetInstance().isOpen());
            Assert.Null(bar.getSelectedItem());

            // Tapping the card in its window turns it over to CardKey01_Reverse, whose text shows
            // 312. Turning it back does not count as using it.
            play.Do("tap Icon#1", "tap Icon#1", "tap CardKey01(Clone)");
            Assert.Equal("CardKey01_Reverse", Slot(1));
            Assert.Contains("312", play.Player.Look());
            play.Do("tap CardKey01_Reverse(Clone)");
            Assert.Equal("CardKey01", Slot(1));
            Assert.False(Items.GetInstance().GetItem("CardKey01").isUsed());
        }

        [Fact]
        public void TheScrewdriverOpensTheVentAndTakesThePlayerInside()
        {
            using var play = NewGame();
            RoomRun.Give(play, 1);
            // The room row starts at 0, as two taps give East (2) in the debug test below, so six
            // taps move to view 6, the vent.
            play.Do("gui DEBUG", "tap Add#1", "tap Add#1", "tap Add#1", "tap Add#1", "tap Add#1", "tap Add#1", "tap Move", "gui DEBUG");
            Assert.Equal("Vent", RoomRun.View());
            Assert.True(RoomRun.Shown("VentScrewsClosed"));
            play.Do("flick down");
            Assert.Equal("North", RoomRun.View());

            int mark = play.Output.Length;
            // With nothing selected the vent only plays the locked sound. With the screwdriver
            // selected it opens, finishes gimmick 6 and uses up the driver from slot 1.
            play.Do("tap Vent");
            Assert.Contains("SE_LOCKED_DOOR", play.Since(mark));
            Assert.Equal("North", RoomRun.View());
            play.Do("tap Icon#1", "tap Vent", "wait 1");
            Assert.Equal("Vent", RoomRun.View());
            Assert.True(RoomRun.Finished(6));
            Assert.Null(Slot(1));

            // After a restart and continue, the player is back at the vent view with its screws
            // open.
            play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            Assert.Equal("Vent", RoomRun.View());
            Assert.True(RoomRun.Shown("VentScrewsOpen"));
            play.Do("flick down");
            Assert.True(RoomRun.Shown("VentOpen"));
            play.Do("tap VentHole", "wait 1");
            Assert.Equal("Vent", RoomRun.View());
        }

        [Fact]
        public void KeysOpenThePadlockTheClockAndTheCloset()
        {
            using var play = NewGame();
            play.Do("tap LeftArrow", "tap Padlock");
            Assert.Contains("A small padlock.", play.Player.Look());
            play.Do("flick down", "tap ClosetDoor");
            Assert.Contains("The closet is locked.", play.Player.Look());
            play.Do("flick down");
            // Item 2 (SmallKey) lands in slot 1 and item 5 (ClosetKey) in slot 2. The padlock
            // yields the DrawerKey item when it opens.
            RoomRun.Give(play, 2, 5);
            play.Do("tap Icon#1", "tap Padlock");
            Assert.True(RoomRun.Finished(29));
            Assert.False(RoomRun.Shown("Padlock"));
            Assert.True(RoomRun.Shown("Item_DrawerKey"));
            play.Do("tap Icon#2", "tap ClosetDoor", "wait 1");
            Assert.True(IsSub());
            Assert.Equal("Closet", RoomRun.View());
            // Once opened, the closet door leads straight into the Closet sub view again.
            play.Do("flick down", "tap ClosetDoor", "wait 1");
            Assert.Equal("Closet", RoomRun.View());
            play.Do("flick down");

            // The closet is in West. Two LeftArrows go West to South and then South to East, where
            // the clock and the battery are.
            play.Do("tap LeftArrow", "tap LeftArrow");
            Assert.Equal("East", RoomRun.View());
            Assert.True(RoomRun.Shown("BatteryModel"));
            RoomRun.Give(play, 6);
            int mark = play.Output.Length;
            // Tapping without the battery selected gives NG. With it selected the time appears and
            // the battery model disappears.
            play.Do("tap Clock");
            Assert.Contains("SE_NG", play.Since(mark));
            Assert.False(RoomRun.Shown("Time"));
            play.Do("tap Icon#1", "tap Clock");
            Assert.True(RoomRun.Finished(16));
            Assert.True(RoomRun.Shown("Time"));
            Assert.False(RoomRun.Shown("BatteryModel"));
        }

        [Fact]
        public void TheHintButtonGivesTheViewsHintForTheDifficultyAndProgressElseAProgressHint()
        {
            using var play = NewGame();
            // The first hint points at the curtain. After the driver is picked up it points at the
            // vent, and inside the vent it points at the padlock, so the text follows progress.
            play.Do("tap Btn_Hint");
            Assert.Contains("Is anything behind the curtain?", play.Player.Look());
            play.Do("flick down", "tap Curtain", "tap Item_Driver", "flick down", "tap Btn_Hint");
            Assert.Contains("The vent is screwed shut.", play.Player.Look());
            play.Do("flick down", "tap Icon#1", "tap Vent", "wait 1", "tap Btn_Hint");
            Assert.Equal("Vent", RoomRun.View());
            Assert.Contains("Use the small key on the padlock in the west.", play.Player.Look());

            // Over an existing save, the first "yes" confirms starting again and the second picks
            // EASY. EASY gives a more direct hint for the same opening view.
            play.Do("flick down", "tap Btn_Home", "wait 2", "tap btn_start", "yes", "yes", "wait 3", "tap Btn_Hint");
            Assert.Contains("Open the curtain; a screwdriver is behind it.", play.Player.Look());
        }

        [Fact]
        public void ContinueRestoresItemsGimmicksViewAndTimeAndNewGameWipesThem()
        {
            using var play = NewGame();
            // After about five seconds in play the timer is above 5, and continue must not bring
            // it back below that.
            play.Do("tap Curtain", "tap Item_Driver", "flick down", "tap LeftArrow", "wait 5");
            float time = TimerManager.GetInstance().getTimer();
            Assert.True(time > 5);
            play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            Assert.Equal("West", RoomRun.View());
            Assert.Equal("Driver", Slot(1));
            Assert.True(RoomRun.Finished(2));
            Assert.True(TimerManager.GetInstance().getTimer() >= time);

            // "yes" then "no" starts a NORMAL game over the save, which clears the view, the
            // driver, gimmick 2 and the timer.
            play.Do("tap Btn_Home", "wait 2", "tap btn_start", "yes", "no", "wait 3");
            Assert.Equal("North", RoomRun.View());
            Assert.Null(Slot(1));
            Assert.False(RoomRun.Finished(2));
            Assert.True(TimerManager.GetInstance().getTimer() < 5);
            // The new game's timer is saved as well, so a second continue resumes from at least
            // that value.
            play.Do("wait 2");
            float again = TimerManager.GetInstance().getTimer();
            play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            Assert.True(TimerManager.GetInstance().getTimer() >= again);
        }

        [Fact]
        public void TheDebugMenuMovesGetsAndReleasesItemsAndResets()
        {
            using var play = NewGame();
            // Both debug rows start at 0: two Add#1 taps give view 2 (East), and three Add#2 taps
            // give item 3 (DrawerKey).
            play.Do("gui DEBUG", "tap Add#1", "tap Add#1", "tap Move");
            Assert.Equal("East", RoomRun.View());
            play.Do("tap Add#2", "tap Add#2", "tap Add#2", "tap Get");
            Assert.Equal("DrawerKey", Slot(1));
            // Release empties the slot and marks the item used. Reset goes back to the title with
            // no save left, so continue is not listed.
            play.Do("tap Release");
            Assert.Null(Slot(1));
            Assert.True(Items.GetInstance().GetItem(3).isUsed());
            play.Do("tap Reset", "wait 2");
            Assert.Equal("TITLE", Application.loadedLevelName);
            Assert.DoesNotContain("btn_continue", play.Player.Look());
        }

        [Fact]
        public void TheDrawerKeyOpensTheLockedDrawerAndTheScissorsCutTheCushion()
        {
            using var play = NewGame();
            // DrawerKey goes to slot 1 and Scissors to slot 2. Without a selection, both the
            // drawer and the cushion play the locked sound.
            RoomRun.Give(play, 3, 4);
            play.Do("tap RightArrow", "tap ToDesk", "wait 1");
            int mark = play.Output.Length;
            play.Do("tap LockedDrawer", "tap Cushion");
            Assert.Contains("SE_LOCKED_DOOR", play.Since(mark));
            Assert.False(RoomRun.Shown("Item_CardKey01"));
            Assert.False(RoomRun.Finished(40));
            // The key opens the drawer and is used up. A second tap closes the drawer again, which
            // hides the card key.
            play.Do("tap Icon#1", "tap LockedDrawer");
            Assert.True(RoomRun.Shown("Item_CardKey01"));
            Assert.Null(Slot(1));
            play.Do("tap LockedDrawer");
            Assert.False(RoomRun.Shown("Item_CardKey01"));
            // The cushion drops the ClosetKey into the first free slot, slot 1, and the scissors
            // leave slot 2, finishing gimmick 40.
            play.Do("tap Icon#2", "tap Cushion");
            Assert.Equal("ClosetKey", Slot(1));
            Assert.Null(Slot(2));
            Assert.True(RoomRun.Finished(40));
        }

        [Fact]
        public void ThePhotoPiecesCompleteThePhotoInTheFramesWindow()
        {
            using var play = NewGame();
            RoomRun.Give(play, 10, 11, 12);
            // Two taps on slot 1 open the frame's window. Tapping the frame with no piece selected
            // adds nothing.
            play.Do("tap Icon#1", "tap Icon#1", "tap PhotoFrame(Clone)");
            Assert.False(RoomRun.Shown("LeftPhoto"));
            // While the window stays open, selecting a piece in the bar and tapping the frame
            // places that piece and uses it up.
            play.Do("tap Icon#2", "tap PhotoFrame(Clone)");
            Assert.True(RoomRun.Shown("LeftPhoto"));
            Assert.False(RoomRun.Shown("RightPhoto"));
            Assert.True(Items.GetInstance().GetItem("PhotoParts_Left").isUsed());
            play.Do("tap Icon#3", "tap PhotoFrame(Clone)");
            Assert.True(RoomRun.Shown("RightPhoto"));
            Assert.Null(Slot(2));
            Assert.Null(Slot(3));
        }

        [Fact]
        public void WithTheExitKeySelectedTheOpenedExitLoadsTheEnding()
        {
            using var play = NewGame();
            // Blue and yellow panels go to slots 1 and 2, and the exit key to slot 3. The door
            // only sounds locked and has no knob yet.
            RoomRun.Give(play, 13, 14, 20);
            int mark = play.Output.Length;
            play.Do("tap ExitDoor");
            Assert.Contains("SE_LOCKED_DOOR", play.Since(mark));
            Assert.False(RoomRun.Shown("DoorKnob"));
            // In the entrance panel both coloured panels are placed and the button is pressed.
            // This finishes gimmick 58 and closes the sub view, and the knob then alone does
            // nothing.
            play.Do("tap EntrancePanel", "tap Icon#1", "tap TapPanelRange", "tap Icon#2", "tap TapPanelRange", "tap Button", "wait 1");
            Assert.True(RoomRun.Finished(58));
            Assert.False(IsSub());
            play.Do("tap DoorKnob", "wait 2");
            Assert.Equal("MAIN", Application.loadedLevelName);
            play.Do("tap Icon#3", "tap DoorKnob", "wait 3");
            Assert.Equal("ENDING", Application.loadedLevelName);
            // The door asks to keep its key: Continue stands at the open door with the key still in the bar.
            play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            Assert.Equal("ExitKey", Slot(3));
            play.Do("tap Icon#3", "tap DoorKnob", "wait 3");
            Assert.Equal("ENDING", Application.loadedLevelName);
        }
    }
}
