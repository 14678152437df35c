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
            return new Play().Do("wait 6", "tap btn_start", iEasy, "wait 3");
        }

        static string Front() { return ViewerManager.GetInstance().getFrontViewer().getCurrentView().getView().StringID; }

        static bool IsSub() { return ViewerManager.GetInstance().getFrontViewer() == ViewerManager.GetInstance().getSubViewer(); }

        static string Slot(int iSlot) { Item item = Menu_ItemSlot.getInstamce().getItemSlot(iSlot).getItem(); return item?.getStringID(); }

        static bool Finished(int iGimmick) { return Gimmicks.GetInstance().GetGimmick(iGimmick).isFinish(); }

        static bool Shown(string iName) { return GameObject.Find(iName) != null; }

        /// <summary>Puts items into the bar by number through the debug menu, which is closed again afterwards.</summary>
        static void Give(Play iPlay, params int[] iItemIDs)
        {
            iPlay.Do("gui DEBUG");
            Menu_Debug debug = Object.FindObjectOfType<Menu_Debug>();
            foreach (int id in iItemIDs)
            {
                while (int.Parse(debug.itemValue.text) < id) iPlay.Do("tap Add#2");
                while (int.Parse(debug.itemValue.text) > id) iPlay.Do("tap Sub#2");
                iPlay.Do("tap Get");
            }
            iPlay.Do("gui DEBUG");
        }

        [Fact]
        public void ArrowsFlicksAndSubViewsWalkTheRoomAndHomeLeadsToTheTitle()
        {
            using var play = NewGame();
            Assert.Equal("North", Front());
            Assert.False(Shown("PrevArrow"));
            play.Do("tap RightArrow");
            Assert.Equal("East", Front());
            play.Do("flick left");
            Assert.Equal("South", Front());
            play.Do("flick right", "tap LeftArrow");
            Assert.Equal("North", Front());
            play.Do("tap LeftArrow");
            Assert.Equal("West", Front());
            play.Do("tap RightArrow", "tap RightArrow", "tap ToDesk", "wait 1");
            Assert.Equal("Desk", Front());
            Assert.True(Shown("PrevArrow"));
            Assert.False(Shown("LeftArrow") || Shown("RightArrow"));
            play.Do("flick down");
            Assert.Equal("East", Front());

            play.Do("tap SafeFront");
            Assert.True(IsSub());
            Assert.Equal("Safe", Front());
            play.Do("tap close");
            Assert.False(IsSub());
            Assert.Equal("East", Front());
            play.Do("tap SafeFront", "flick down");
            Assert.False(IsSub());
            Assert.Equal("East", Front());

            play.Do("tap Btn_Home", "wait 2");
            Assert.Equal("TITLE", Application.loadedLevelName);
        }

        [Fact]
        public void PickingUpFillsTheBarOpensTheItemWindowAndAnEighthIsRefused()
        {
            using var play = NewGame();
            Give(play, 13, 14, 15, 16, 17, 18, 19);
            int mark = play.Output.Length;
            play.Do("tap Curtain", "tap Item_Driver");
            Assert.Contains("[sound] one shot SE_NG", play.Since(mark));
            Assert.False(Finished(2));
            Assert.True(Shown("Item_Driver"));

            play.Do("gui DEBUG", "tap Release", "gui DEBUG");
            Assert.Null(Slot(7));
            play.Do("tap Item_Driver");
            Assert.Equal("Driver", Slot(7));
            Assert.True(Finished(2));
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
            Give(play, 8);
            Menu_ItemSlot bar = Menu_ItemSlot.getInstamce();
            play.Do("tap Icon#1");
            Assert.Equal("CardKey01", bar.getSelectedItem().getStringID());
            Assert.False(UIWindowManager.GetInstance().isOpen());
            play.Do("tap Icon#1");
            Assert.Equal("CardKey01", UIWindowManager.GetInstance().getItemWindowItem().getStringID());
            play.Do("tap Icon#1");
            Assert.False(UIWindowManager.GetInstance().isOpen());
            Assert.Null(bar.getSelectedItem());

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
            Give(play, 1);
            play.Do("gui DEBUG", "tap Add#1", "tap Add#1", "tap Add#1", "tap Add#1", "tap Add#1", "tap Add#1", "tap Move", "gui DEBUG");
            Assert.Equal("Vent", Front());
            Assert.True(Shown("VentScrewsClosed"));
            play.Do("flick down");
            Assert.Equal("North", Front());

            int mark = play.Output.Length;
            play.Do("tap Vent");
            Assert.Contains("SE_LOCKED_DOOR", play.Since(mark));
            Assert.Equal("North", Front());
            play.Do("tap Icon#1", "tap Vent", "wait 1");
            Assert.Equal("Vent", Front());
            Assert.True(Finished(6));
            Assert.Null(Slot(1));

            play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            Assert.Equal("Vent", Front());
            Assert.True(Shown("VentScrewsOpen"));
            play.Do("flick down");
            Assert.True(Shown("VentOpen"));
            play.Do("tap VentHole", "wait 1");
            Assert.Equal("Vent", Front());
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
            Give(play, 2, 5);
            play.Do("tap Icon#1", "tap Padlock");
            Assert.True(Finished(29));
            Assert.False(Shown("Padlock"));
            Assert.True(Shown("Item_DrawerKey"));
            play.Do("tap Icon#2", "tap ClosetDoor", "wait 1");
            Assert.True(IsSub());
            Assert.Equal("Closet", Front());
            play.Do("flick down", "tap ClosetDoor", "wait 1");
            Assert.Equal("Closet", Front());
            play.Do("flick down");

            play.Do("tap LeftArrow", "tap LeftArrow");
            Assert.Equal("East", Front());
            Assert.True(Shown("BatteryModel"));
            Give(play, 6);
            int mark = play.Output.Length;
            play.Do("tap Clock");
            Assert.Contains("SE_NG", play.Since(mark));
            Assert.False(Shown("Time"));
            play.Do("tap Icon#1", "tap Clock");
            Assert.True(Finished(16));
            Assert.True(Shown("Time"));
            Assert.False(Shown("BatteryModel"));
        }

        [Fact]
        public void TheHintButtonGivesTheViewsHintForTheDifficultyAndProgressElseAProgressHint()
        {
            using var play = NewGame();
            play.Do("tap Btn_Hint");
            Assert.Contains("Is anything behind the curtain?", play.Player.Look());
            play.Do("flick down", "tap Curtain", "tap Item_Driver", "flick down", "tap Btn_Hint");
            Assert.Contains("The vent is screwed shut.", play.Player.Look());
            play.Do("flick down", "tap Icon#1", "tap Vent", "wait 1", "tap Btn_Hint");
            Assert.Equal("Vent", Front());
            Assert.Contains("Use the small key on the padlock in the west.", play.Player.Look());

            play.Do("flick down", "tap Btn_Home", "wait 2", "tap btn_start", "yes", "yes", "wait 3", "tap Btn_Hint");
            Assert.Contains("Open the curtain; a screwdriver is behind it.", play.Player.Look());
        }

        [Fact]
        public void ContinueRestoresItemsGimmicksViewAndTimeAndNewGameWipesThem()
        {
            using var play = NewGame();
            play.Do("tap Curtain", "tap Item_Driver", "flick down", "tap LeftArrow", "wait 5");
            float time = TimerManager.GetInstance().getTimer();
            Assert.True(time > 5);
            play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            Assert.Equal("West", Front());
            Assert.Equal("Driver", Slot(1));
            Assert.True(Finished(2));
            Assert.True(TimerManager.GetInstance().getTimer() >= time);

            play.Do("tap Btn_Home", "wait 2", "tap btn_start", "yes", "no", "wait 3");
            Assert.Equal("North", Front());
            Assert.Null(Slot(1));
            Assert.False(Finished(2));
            Assert.True(TimerManager.GetInstance().getTimer() < 5);
            play.Do("wait 2");
            float again = TimerManager.GetInstance().getTimer();
            play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            Assert.True(TimerManager.GetInstance().getTimer() >= again);
        }

        [Fact]
        public void TheDebugMenuMovesGetsAndReleasesItemsAndResets()
        {
            using var play = NewGame();
            play.Do("gui DEBUG", "tap Add#1", "tap Add#1", "tap Move");
            Assert.Equal("East", Front());
            play.Do("tap Add#2", "tap Add#2", "tap Add#2", "tap Get");
            Assert.Equal("DrawerKey", Slot(1));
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
            Give(play, 3, 4);
            play.Do("tap RightArrow", "tap ToDesk", "wait 1");
            int mark = play.Output.Length;
            play.Do("tap LockedDrawer", "tap Cushion");
            Assert.Contains("SE_LOCKED_DOOR", play.Since(mark));
            Assert.False(Shown("Item_CardKey01"));
            Assert.False(Finished(40));
            play.Do("tap Icon#1", "tap LockedDrawer");
            Assert.True(Shown("Item_CardKey01"));
            Assert.Null(Slot(1));
            play.Do("tap LockedDrawer");
            Assert.False(Shown("Item_CardKey01"));
            play.Do("tap Icon#2", "tap Cushion");
            Assert.Equal("ClosetKey", Slot(1));
            Assert.Null(Slot(2));
            Assert.True(Finished(40));
        }

        [Fact]
        public void ThePhotoPiecesCompleteThePhotoInTheFramesWindow()
        {
            using var play = NewGame();
            Give(play, 10, 11, 12);
            play.Do("tap Icon#1", "tap Icon#1", "tap PhotoFrame(Clone)");
            Assert.False(Shown("LeftPhoto"));
            play.Do("tap Icon#2", "tap PhotoFrame(Clone)");
            Assert.True(Shown("LeftPhoto"));
            Assert.False(Shown("RightPhoto"));
            Assert.True(Items.GetInstance().GetItem("PhotoParts_Left").isUsed());
            play.Do("tap Icon#3", "tap PhotoFrame(Clone)");
            Assert.True(Shown("RightPhoto"));
            Assert.Null(Slot(2));
            Assert.Null(Slot(3));
        }

        [Fact]
        public void WithTheExitKeySelectedTheOpenedExitLoadsTheEnding()
        {
            using var play = NewGame();
            Give(play, 13, 14, 20);
            int mark = play.Output.Length;
            play.Do("tap ExitDoor");
            Assert.Contains("SE_LOCKED_DOOR", play.Since(mark));
            Assert.False(Shown("DoorKnob"));
            play.Do("tap EntrancePanel", "tap Icon#1", "tap TapPanelRange", "tap Icon#2", "tap TapPanelRange", "tap Button", "wait 1");
            Assert.True(Finished(58));
            Assert.False(IsSub());
            play.Do("tap DoorKnob", "wait 2");
            Assert.Equal("MAIN", Application.loadedLevelName);
            play.Do("tap Icon#3", "tap DoorKnob", "wait 3");
            Assert.Equal("ENDING", Application.loadedLevelName);
        }
    }
}
