/*
 * Plays the room's puzzles through `RoomRun` commands and checks finished flags, shown objects,
 * the item bar and the current view. The commands include taps, flicks, waits, `Give` to fill the
 * bar and `Go` to change view. The first group solves each puzzle alone. One test walks the full
 * route from a new game to the ENDING scene. Later groups cover wrong answers, tap order, dial
 * wrap, panel mixing, the TV channels, state kept across `Continue`, and the light switch.
 * `Finished` reads a gimmick's flag by number, `Shown` checks an object path, `Bar` returns the
 * seven bar slots and `View` names the current view.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PuzzleTests
    {
        // ---- each puzzle family solved through taps ----

        [Fact]
        public void TheDiaryOpensWithTheCodeFromTheDarkAndGivesTheRemote()
        {
            using var room = new RoomRun();
            // The number buttons are tapped as 4, 2, 7, 1. One second of frames then runs before
            // the diary's flag and open state are read.
            room.Go(RoomRun.DESK).Do("tap 4", "tap 2", "tap 7", "tap 1", "wait 1");
            Assert.True(RoomRun.Finished(41));
            Assert.True(RoomRun.Shown("Diary/DiaryOpen"));
            // Tapping an item and flicking down puts it in the first empty bar slot, here slot 0.
            room.Do("tap Item_TVController", "flick down");
            Assert.Equal("TVController", RoomRun.Bar()[0]);
        }

        [Fact]
        public void TheDiaryLockOpensTheCaseWithTheClocksTime()
        {
            using var room = new RoomRun();
            room.Go(RoomRun.DESK).Do("tap DiaryCase");
            Assert.False(RoomRun.Shown("DiaryCase/DiaryCaseOpen"));
            // Two taps on dial 1 and five on dial 3 set the lock. The same taps set both the
            // lock's flag and the case's flag, and the item lies in the opened case.
            room.Do("tap DiaryDial1", "tap DiaryDial1", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3");
            Assert.True(RoomRun.Finished(43));
            Assert.True(RoomRun.Shown("DiaryLock/DiaryLockOpen"));
            Assert.True(RoomRun.Finished(44));
            room.Do("tap Item_Panel_Yellow", "flick down");
            Assert.Equal("Panel_Yellow", RoomRun.Bar()[0]);
        }

        [Fact]
        public void TheCardKeyBoxTakesTheNumberOnTheBackOfTheCardKey()
        {
            using var room = new RoomRun();
            // `Give(8)` fills slot 0. Tapping `Icon#1` twice and then the spawned `CardKey01`
            // turns the bar item into its reverse, and the look text then contains 312.
            room.Give(8).Go(RoomRun.DESK).Do("tap Icon#1", "tap Icon#1", "tap CardKey01(Clone)");
            Assert.Equal("CardKey01_Reverse", RoomRun.Bar()[0]);
            Assert.Contains("312", room.Play.Player.Look());
            room.Do("flick down", "tap CardKeyBox");
            Assert.False(RoomRun.Shown("CardKeyBox/CardKeyBoxOpen"));
            // Three taps on dial 1, one on dial 2 and two on dial 3 enter 3-1-2, the number from
            // the card's back.
            room.Do("tap CardDial1", "tap CardDial1", "tap CardDial1", "tap CardDial2", "tap CardDial3", "tap CardDial3");
            Assert.True(RoomRun.Finished(46));
            room.Do("tap CardKeyBox", "tap Item_CardPhone", "flick down");
            // Slot 0 still holds the card key, so the phone goes to slot 1.
            Assert.Equal("CardPhone", RoomRun.Bar()[1]);
        }

        [Fact]
        public void TheWallButtonShowsTheColoursAndOpensTheWestCupboard()
        {
            using var room = new RoomRun();
            // Tapping the cupboard before the wall button leaves it shut.
            room.Go(RoomRun.WEST).Do("tap Cupboard");
            Assert.False(RoomRun.Shown("Cupboard/CupboardOpen"));
            room.Go(RoomRun.SOUTH);
            Assert.True(RoomRun.Shown("WallButton/ButtonUp"));
            Assert.False(RoomRun.Shown("WallButton/ButtonDown"));
            room.Do("tap WallButton");
            Assert.True(RoomRun.Finished(21));
            Assert.False(RoomRun.Shown("WallButton/ButtonUp"));
            Assert.True(RoomRun.Shown("WallButton/ButtonDown"));
            // Pressing the button plays an animation whose first scene shows the colour order.
            // After six seconds it has closed and a second flag is set, which opens the west
            // cupboard.
            Assert.True(RoomRun.Shown("OpenAnim/Scene1"));
            Assert.Contains("Red Yellow Blue", RoomRun.Text("OpenAnim/Scene1"));
            room.Do("wait 6");
            Assert.False(RoomRun.Shown("OpenAnim"));
            Assert.True(RoomRun.Finished(33));
            room.Go(RoomRun.WEST);
            Assert.True(RoomRun.Shown("Cupboard/CupboardOpen"));
        }

        [Fact]
        public void TheColourPanelOpensOnRedYellowBlue()
        {
            using var room = new RoomRun();
            // The colour buttons tapped in the order the wall animation shows open the panel.
            room.Go(RoomRun.SOUTH).Do("tap Red", "tap Yellow", "tap Blue", "wait 1");
            Assert.True(RoomRun.Finished(26));
            Assert.True(RoomRun.Shown("ColorPanel/ColorPanelOpen"));
            room.Do("tap Item_Panel_Blue", "flick down");
            Assert.Equal("Panel_Blue", RoomRun.Bar()[0]);
        }

        [Fact]
        public void TheSwitchLockOpensTheLockerOn258()
        {
            using var room = new RoomRun();
            // `Give` with three numbers fills slots 0 to 2. The view opens as Password after one
            // second.
            room.Give(10, 11, 12).Go(RoomRun.SOUTH).Do("tap ToPassword", "wait 1");
            Assert.Equal("Password", RoomRun.View());
            // The code 258 is entered as switches 2, 5 and 8.
            room.Do("tap Number_002", "tap Number_005", "tap Number_008");
            Assert.True(RoomRun.Finished(57));
            // Solving uses up all three given items, so every slot is empty.
            Assert.Equal(new[] { "", "", "", "", "", "", "" }, RoomRun.Bar());
            // Flicking down leaves the password view. The locker is then open and its lock model
            // gone.
            room.Do("flick down");
            Assert.True(RoomRun.Shown("Locker/LockerOpen"));
            Assert.False(RoomRun.Shown("PasswordLockModel"));
            room.Do("tap Item_CardGlasses", "flick down");
            Assert.Equal("CardGlasses", RoomRun.Bar()[0]);
        }

        [Fact]
        public void TheSafeOpensOnTheTvsChannelsAndTakesTheRemote()
        {
            using var room = new RoomRun();
            room.Give(7).Go(RoomRun.EAST).Do("tap SafeFront");
            Assert.Equal("Safe", RoomRun.View());
            room.Do("tap Button#1");
            // Each tap moves a digit up one from 0, so 1, 6 and 7 taps enter 1-6-7. These are the
            // channels the TV test finds coloured red, blue and yellow.
            for (int i = 0; i < 6; i++) room.Do("tap Button#2");
            for (int i = 0; i < 7; i++) room.Do("tap Button#3");
            Assert.True(RoomRun.Finished(56));
            // Solving uses the given item in slot 0 and returns the view to East at once. The safe
            // door shows open after one more second.
            Assert.Equal("", RoomRun.Bar()[0]);
            Assert.Equal("East", RoomRun.View());
            room.Do("wait 1");
            Assert.True(RoomRun.Shown("SafeDoor/SafeDoorOpen"));
            Assert.False(RoomRun.Shown("SafeLockModel"));
            room.Do("tap Item_PhotoParts_Left", "flick down");
            Assert.Equal("PhotoParts_Left", RoomRun.Bar()[0]);
        }

        [Fact]
        public void TheOrderLockAndThePanelLockInTheCloset()
        {
            using var room = new RoomRun();
            // The item in slot 0 is selected with `Icon#1` before the closet door is tapped, and
            // the view becomes Closet after one second.
            room.Give(5).Go(RoomRun.WEST).Do("tap Icon#1", "tap ClosetDoor", "wait 1");
            Assert.Equal("Closet", RoomRun.View());
            // The order lock opens on Circle, Triangle, Square.
            room.Do("tap Circle", "tap Triangle", "tap Square", "wait 1");
            Assert.True(RoomRun.Finished(50));
            Assert.True(RoomRun.Shown("OrderLock/OrderLockOpen"));
            room.Do("tap PanelLock");
            Assert.False(RoomRun.Shown("PanelLock/PanelLockOpen"));
            // Panel buttons 1, 2 and 3 are tapped once, three times and twice. The lock is checked
            // after 1.5 seconds.
            room.Do("tap PanelButton1", "tap PanelButton2", "tap PanelButton2", "tap PanelButton2", "tap PanelButton3", "tap PanelButton3", "wait 1.5");
            Assert.True(RoomRun.Finished(52));
            Assert.True(RoomRun.Shown("PanelLock/PanelLockOpen"));
            room.Do("tap Item_CardLipstick", "flick down", "tap Item_PhotoParts_Right", "flick down");
            // The two items land in the first two slots in the order they were taken.
            Assert.Equal(new[] { "CardLipstick", "PhotoParts_Right" }, RoomRun.Bar().Take(2));
        }

        [Fact]
        public void TheCrossBoxTakesTheFourCardsAndGivesTheExitKey()
        {
            using var room = new RoomRun();
            // The selected item in slot 0 opens the closet, then slots 1 to 4 are placed one per
            // cell. This test and the any-order test show that the items given as 18 and 19 belong
            // in the bottom row and 16 and 17 in the top row, each pair either way round.
            room.Give(5, 18, 17, 19, 16).Go(RoomRun.WEST).Do("tap Icon#1", "tap ClosetDoor", "wait 1");
            room.Do("tap Icon#2", "tap BottomLeft", "tap Icon#3", "tap TopRight", "tap Icon#4", "tap BottomRight", "tap Icon#5", "tap TopLeft");
            Assert.True(RoomRun.Finished(54));
            Assert.True(RoomRun.Shown("CrossBox/CrossBoxOpen"));
            room.Do("tap Item_ExitKey", "flick down");
            Assert.Equal("ExitKey", RoomRun.Bar()[0]);
        }

        [Fact]
        public void TheEntranceTakesAGreenPanelMixedFromBlueAndYellow()
        {
            using var room = new RoomRun();
            room.Give(13, 14).Do("tap EntrancePanel");
            Assert.Equal("Entrance", RoomRun.View());
            room.Do("tap Icon#1", "tap TapPanelRange");
            // The first panel placed shows as blue in the locator.
            Assert.Equal("Panel_Blue(Clone)", GameObject.Find("PanelLocator").transform.GetChild(0).name);
            room.Do("tap Icon#2", "tap TapPanelRange");
            // A second panel placed on the blue one mixes into a single green panel, and both bar
            // slots are emptied.
            Assert.Equal("Panel_Green(Clone)", GameObject.Find("PanelLocator").transform.GetChild(0).name);
            Assert.Equal(new[] { "", "" }, RoomRun.Bar().Take(2));
            // The button with green in place sets the flag, returns to North and opens the exit
            // door.
            room.Do("tap Button");
            Assert.True(RoomRun.Finished(58));
            Assert.Equal("North", RoomRun.View());
            Assert.True(RoomRun.Shown("ExitDoor/ExitDoorOpen"));
        }

        [Fact]
        public void TheWayOutFromNewGameToTheEnding()
        {
            using var room = new RoomRun();
            // One command list from a new game. The numbered notes mark stages. Items taken in
            // earlier stages fill slots that later `Icon#n` taps select, so adding, dropping or
            // reordering a pick-up changes which item each later icon tap means.
            room.Do(
                // 1-3 North, the vent
                "tap Curtain", "tap Item_Driver", "flick down", "tap Icon#1", "tap Vent", "wait 1",
                "tap Item_SmallKey", "flick down", "flick down",
                // 4-5 the light off, the west wall
                "tap LightSwitch", "tap LeftArrow");
            // With the light off, the west wall shows the glowing code in the dark layer.
            Assert.True(RoomRun.Shown("Brightness/Dark/GlowCode"));
            room.Do("tap Icon#1", "tap Padlock", "tap Item_DrawerKey", "flick down",
                "tap RightArrow", "tap LightSwitch", "tap RightArrow",
                // 6-10 East and the desk
                "tap WoodBox", "tap Item_CardPiano", "flick down", "tap ToDesk", "wait 1",
                "tap Drawer", "tap Item_Scissors", "flick down", "tap Item_Battery", "flick down",
                "tap Icon#1", "tap LockedDrawer", "tap Item_CardKey01", "flick down",
                "tap Icon#3", "tap Cushion", "flick down",
                "tap 4", "tap 2", "tap 7", "tap 1", "wait 1", "tap Item_TVController", "flick down",
                "tap Icon#1", "tap Icon#1", "tap CardKey01(Clone)", "flick down",
                "tap CardDial1", "tap CardDial1", "tap CardDial1", "tap CardDial2", "tap CardDial3", "tap CardDial3",
                "tap CardKeyBox", "tap Item_CardPhone", "flick down", "flick down",
                // 11-12 the clock, the diary lock
                "tap Icon#4", "tap Clock", "tap ToDesk", "wait 1",
                "tap DiaryDial1", "tap DiaryDial1", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3",
                "tap Item_Panel_Yellow", "flick down", "flick down", "tap RightArrow",
                // 13 the TV
                "tap Icon#5", "tap TV", "tap TV", "tap TV", "tap TV", "tap TV", "tap TV", "tap TV", "tap LeftArrow",
                // 14 the safe
                "tap SafeFront", "tap Button#1", "tap Button#2", "tap Button#2", "tap Button#2", "tap Button#2", "tap Button#2", "tap Button#2",
                "tap Button#3", "tap Button#3", "tap Button#3", "tap Button#3", "tap Button#3", "tap Button#3", "tap Button#3", "wait 1",
                "tap Item_PhotoParts_Left", "flick down",
                // 15 the wall button, the colour panel
                "tap RightArrow", "tap WallButton", "wait 6", "tap Red", "tap Yellow", "tap Blue", "wait 1", "tap Item_Panel_Blue", "flick down",
                // 16-17 the closet
                "tap RightArrow", "tap Icon#3", "tap ClosetDoor", "wait 1",
                "tap PanelButton1", "tap PanelButton2", "tap PanelButton2", "tap PanelButton2", "tap PanelButton3", "tap PanelButton3", "wait 1.5",
                "tap Item_PhotoParts_Right", "flick down",
                "tap Circle", "tap Triangle", "tap Square", "wait 1",
                "tap Icon#2", "tap BottomLeft", "tap Icon#6", "tap TopRight",
                "tap Item_CardLipstick", "flick down", "tap Icon#2", "tap BottomRight", "flick down",
                // 18 the photo
                "tap Item_PhotoFrame", "flick down", "tap Icon#2", "tap Icon#2",
                "tap Icon#5", "tap PhotoFrame(Clone)", "tap Icon#3", "tap PhotoFrame(Clone)");
            // Both photo halves show once each part has been put on the frame.
            Assert.True(RoomRun.Photo().leftPhoto.activeSelf && RoomRun.Photo().rightPhoto.activeSelf);
            room.Do(
                // 19 the door panel
                "flick down", "tap RightArrow", "tap EntrancePanel", "tap Icon#7", "tap TapPanelRange", "tap Icon#4", "tap TapPanelRange", "tap Button",
                // 20 the switch lock
                "tap LeftArrow", "tap LeftArrow", "tap ToPassword", "wait 1", "tap Number_002", "tap Number_005", "tap Number_008", "flick down",
                "tap Item_CardGlasses", "flick down",
                // 21 the cross box
                "tap RightArrow", "tap ClosetDoor", "tap Icon#2", "tap TopLeft", "tap Item_ExitKey", "flick down", "flick down",
                "tap RightArrow");
            // Every listed gimmick must be finished before the exit. The assert message names the
            // one that is not.
            foreach (int solved in new[] { 6, 29, 41, 43, 46, 56, 21, 26, 52, 50, 54, 57, 58 }) Assert.True(RoomRun.Finished(solved), "gimmick " + solved);
            // The exit key is in slot 1, so the next step selects it with `Icon#2` before the door
            // knob, then waits three seconds for ENDING to load.
            Assert.Equal("ExitKey", RoomRun.Bar()[1]);
            // 22 the exit
            room.Do("tap Icon#2", "tap DoorKnob", "wait 3");
            Assert.Equal("ENDING", Application.loadedLevelName);
        }

        // ---- the rules the puzzles rest on ----

        [Fact]
        public void AWrongAnswerResetsOrStaysLocked()
        {
            using var room = new RoomRun();
            // The code 1111 is wrong and plays the NG sound.
            room.Go(RoomRun.DESK).Do("tap 1", "tap 1", "tap 1", "tap 1");
            Assert.Contains("[sound] one shot SE_NG", room.Play.Output);
            room.Do("wait 1");
            Assert.False(RoomRun.Finished(41));
            // After one second all four display panels are back at index 10, and the right code
            // still works after that.
            Assert.All(GameObject.Find("Display").GetComponentsInChildren<PanelObject>(), p => Assert.Equal(10, p.getIndex()));
            room.Do("tap 4", "tap 2", "tap 7", "tap 1", "wait 1");
            Assert.True(RoomRun.Finished(41));

            // Switches 1, 2, 5 and 8 do not solve the lock, and the given item stays in slot 0. A
            // second press of `Number_001` turns it back off, leaving 2, 5 and 8, which solves it
            // and uses up the item.
            room.Give(12).Go(RoomRun.SOUTH).Do("tap ToPassword", "wait 1", "tap Number_001", "tap Number_002", "tap Number_005", "tap Number_008");
            Assert.False(RoomRun.Finished(57));
            Assert.Equal("PhotoParts_Right", RoomRun.Bar()[0]);
            room.Do("tap Number_001");
            Assert.True(RoomRun.Finished(57));
            Assert.Equal("", RoomRun.Bar()[0]);

            // The order Triangle, Circle, Square leaves the order lock shut.
            room.Do("flick down").Give(5).Go(RoomRun.WEST).Do("tap Icon#1", "tap ClosetDoor", "wait 1", "tap Triangle", "tap Circle", "tap Square", "wait 1");
            Assert.False(RoomRun.Finished(50));
            Assert.False(RoomRun.Shown("OrderLock/OrderLockOpen"));
            // One tap on each panel button is not the combination, so after 1.5 s and a tap on the
            // lock it is still shut.
            room.Do("tap PanelButton1", "tap PanelButton2", "tap PanelButton3", "wait 1.5", "tap PanelLock");
            Assert.False(RoomRun.Finished(52));
            Assert.False(RoomRun.Shown("PanelLock/PanelLockOpen"));
        }

        [Fact]
        public void TheColourPanelAndTheOrderLockReadTheLastTapsOnly()
        {
            using var room = new RoomRun();
            // Only the last three taps count. Red, Yellow, Green, Blue ends in Yellow, Green, Blue
            // and fails. Green, Red, Yellow, Blue ends in Red, Yellow, Blue and opens the panel.
            room.Go(RoomRun.SOUTH).Do("tap Red", "tap Yellow", "tap Green", "tap Blue", "wait 1");
            Assert.False(RoomRun.Finished(26));
            room.Do("tap Green", "tap Red", "tap Yellow", "tap Blue", "wait 1");
            Assert.True(RoomRun.Finished(26));

            // Circle, Square, Triangle fails. The taps that follow end in Circle, Triangle,
            // Square, which opens the lock.
            room.Give(5).Go(RoomRun.WEST).Do("tap Icon#1", "tap ClosetDoor", "wait 1", "tap Circle", "tap Square", "tap Triangle", "wait 1");
            Assert.False(RoomRun.Finished(50));
            room.Do("tap Square", "tap Circle", "tap Triangle", "tap Square", "wait 1");
            Assert.True(RoomRun.Finished(50));
            Assert.True(RoomRun.Shown("OrderLock/OrderLockOpen"));
        }

        [Fact]
        public void TheSafesDigitsWrapLikeADial()
        {
            using var room = new RoomRun();
            room.Go(RoomRun.EAST).Do("tap SafeFront");
            InputNumber digit = GameObject.Find("Digit1").GetComponent<InputNumber>();
            Assert.Equal("0", RoomRun.Text("Digit1/NumberLocator"));
            // Nine taps take digit 1 from 0 to 9, and the tenth wraps it to 0.
            for (int i = 0; i < 9; i++) room.Do("tap Button#1");
            Assert.Equal(9, digit.getNumber());
            Assert.Equal("9", RoomRun.Text("Digit1/NumberLocator"));
            room.Do("tap Button#1");
            Assert.Equal(0, digit.getNumber());
            Assert.Equal("0", RoomRun.Text("Digit1/NumberLocator"));
            // The number locator holds one child after the wrap, so each new number object
            // replaces the old one.
            Assert.Equal(1, GameObject.Find("Digit1").transform.Find("NumberLocator").childCount);
            Assert.False(RoomRun.Finished(56));
        }

        [Fact]
        public void PanelsMixInTheDoorPanelAndOnlyGreenLightsTheLamp()
        {
            using var room = new RoomRun();
            // The first two slots are placed in turn and mix into orange.
            room.Give(25, 14, 13, 25).Do("tap EntrancePanel", "tap Icon#1", "tap TapPanelRange", "tap Icon#2", "tap TapPanelRange");
            Assert.Equal("Panel_Orange(Clone)", GameObject.Find("PanelLocator").transform.GetChild(0).name);
            // Only a green panel sets the flag, so with orange the lamp stays off.
            room.Do("tap Button");
            Assert.False(RoomRun.Finished(58));
            Assert.True(RoomRun.Shown("Lamp/LampOff"));
            // Tapping the placed panel returns the mixed orange panel to the first empty slot as a
            // single item.
            room.Do("tap TapPanelRange");
            Assert.Equal(new[] { "Panel_Orange", "", "Panel_Blue", "Panel_Red", "", "", "" }, RoomRun.Bar());
            // Orange placed on blue does not mix. The locator ends up empty and both panels are
            // back in the bar, blue now in the first free slot.
            room.Do("flick down", "tap Icon#3", "tap TapPanelRange", "tap Icon#1", "tap TapPanelRange");
            Assert.Equal(new[] { "Panel_Orange", "Panel_Blue", "", "Panel_Red", "", "", "" }, RoomRun.Bar());
            Assert.Equal(0, GameObject.Find("PanelLocator").transform.childCount);
            // Blue and red mix into purple. That is not green either, so the button leaves the
            // flag unset and the view stays on the Entrance.
            room.Do("flick down", "tap Icon#2", "tap TapPanelRange", "tap Icon#4", "tap TapPanelRange");
            Assert.Equal("Panel_Purple(Clone)", GameObject.Find("PanelLocator").transform.GetChild(0).name);
            room.Do("tap Button");
            Assert.False(RoomRun.Finished(58));
            Assert.Equal("Entrance", RoomRun.View());
        }

        [Fact]
        public void TheCrossBoxWantsTheRightRowsInAnyOrder()
        {
            using var room = new RoomRun();
            room.Give(5, 16, 17, 18, 19).Go(RoomRun.WEST).Do("tap Icon#1", "tap ClosetDoor", "wait 1",
                "tap Icon#2", "tap BottomLeft", "tap Icon#3", "tap TopLeft", "tap Icon#4", "tap TopRight", "tap Icon#5", "tap BottomRight");
            Assert.Equal(new[] { "", "", "", "", "", "", "" }, RoomRun.Bar());
            Assert.False(RoomRun.Finished(54));
            room.Do("tap BottomLeft", "tap TopRight");
            Assert.Equal(new[] { "CardGlasses", "CardPiano", "", "", "", "", "" }, RoomRun.Bar());
            room.Do("tap Icon#1", "tap TopRight", "tap Icon#2", "tap BottomLeft");
            Assert.True(RoomRun.Finished(54));
            Assert.True(RoomRun.Shown("CrossBox/CrossBoxOpen"));
            Assert.Null(GameObject.Find("TopLeft").GetComponent<BoxCollider>());
        }

        [Fact]
        public void TheTvStepsThroughTwelveChannelsWithTheRemoteSelected()
        {
            using var room = new RoomRun();
            // Tapping the TV without selecting the remote leaves the power off. With `Icon#1`
            // selected the tap turns it on at channel 1.
            room.Give(7).Go(RoomRun.SOUTH).Do("tap TV");
            Assert.True(RoomRun.Shown("TV/Power/Off"));
            room.Do("tap Icon#1", "tap TV");
            Assert.True(RoomRun.Shown("TV/Power/On"));
            // The arrays are sized 13 so each index equals its channel number; index 0 stays
            // unused.
            string[] seen = new string[13];
            Color[] colours = new Color[13];
            Transform screenLocator = GameObject.Find("TV").transform.Find("Screen");
            Func<string> screen = () => screenLocator.GetChild(0).name + " " + RoomRun.Text("TV/Channel");
            seen[1] = screen();
            colours[1] = screenLocator.GetChild(0).GetComponent<TextMesh>().color;
            // Each further tap with the remote selected steps one channel, from 2 to 12.
            for (int channel = 2; channel <= 12; channel++)
            {
                room.Do("tap TV");
                seen[channel] = screen();
                colours[channel] = screenLocator.GetChild(0).GetComponent<TextMesh>().color;
            }
            Assert.Equal("TVScreen_1(Clone) 1", seen[1]);
            Assert.Equal("TVScreen_SandStorm(Clone) 2", seen[2]);
            Assert.Equal("TVScreen_6(Clone) 6", seen[6]);
            Assert.Equal("TVScreen_7(Clone) 7", seen[7]);
            Assert.Equal("TVScreen_SandStorm(Clone) 12", seen[12]);
            // Channels 1, 6 and 7 have their own screens, tinted red, blue and yellow. Channels 2
            // and 12 show static.
            Assert.Equal(new[] { Color.red, Color.blue, Color.yellow }, new[] { colours[1], colours[6], colours[7] });
            // A tap on channel 12 wraps to channel 1, and the remote stays in the bar.
            room.Do("tap TV");
            Assert.Equal("TVScreen_1(Clone) 1", screen());
            Assert.Equal("TVController", RoomRun.Bar()[0]);
        }

        [Fact]
        public void SolvedPuzzlesStaySolvedAfterContinue()
        {
            using var room = new RoomRun();
            // Three desk puzzles are solved without taking their items.
            room.Go(RoomRun.DESK).Do("tap 4", "tap 2", "tap 7", "tap 1", "wait 1",
                "tap DiaryDial1", "tap DiaryDial1", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3", "tap DiaryDial3",
                "tap CardDial1", "tap CardDial1", "tap CardDial1", "tap CardDial2", "tap CardDial3", "tap CardDial3");
            // The given items open the closet, solve the order lock and the panel lock, and fill
            // the cross box with 16 and 17 in the top row and 18 and 19 in the bottom row.
            room.Give(5, 16, 17, 18, 19).Go(RoomRun.WEST).Do("tap Icon#1", "tap ClosetDoor", "wait 1",
                "tap Circle", "tap Triangle", "tap Square", "wait 1",
                "tap PanelButton1", "tap PanelButton2", "tap PanelButton2", "tap PanelButton2", "tap PanelButton3", "tap PanelButton3", "wait 1.5",
                "tap Icon#2", "tap TopLeft", "tap Icon#3", "tap TopRight", "tap Icon#4", "tap BottomLeft", "tap Icon#5", "tap BottomRight", "flick down");
            // `Continue` restarts from the save. The view, every opened lock and the items still
            // in the boxes must come back.
            room.Continue();
            Assert.Equal("West", RoomRun.View());
            room.Do("tap ClosetDoor", "wait 1");
            Assert.True(RoomRun.Shown("OrderLock/OrderLockOpen"));
            Assert.True(RoomRun.Shown("CrossBox/CrossBoxOpen"));
            Assert.True(RoomRun.Shown("CrossBox/CrossBoxOpen/Item_ExitKey"));
            Assert.True(RoomRun.Shown("PanelLock/PanelLockOpen"));
            // The items left in the opened boxes can still be taken after `Continue`, and they
            // land in slots 0 to 2.
            room.Do("tap Item_CardLipstick", "flick down", "tap Item_ExitKey", "flick down", "tap Item_PhotoParts_Right", "flick down");
            Assert.Equal(new[] { "CardLipstick", "ExitKey", "PhotoParts_Right" }, RoomRun.Bar().Take(3));
            room.Do("flick down").Go(RoomRun.DESK);
            Assert.True(RoomRun.Shown("Diary/DiaryOpen"));
            Assert.True(RoomRun.Shown("DiaryLock/DiaryLockOpen"));
            Assert.True(RoomRun.Shown("DiaryCase/DiaryCaseOpen"));
            Assert.True(RoomRun.Shown("CardKeyBox/CardKeyBoxOpen"));
        }

        [Fact]
        public void ASubViewOpenedAgainIsShownAgain()
        {
            using var room = new RoomRun();
            // The safe view is opened, closed and opened again. Every sprite in it must be back at
            // full alpha.
            room.Go(RoomRun.EAST).Do("tap SafeFront", "flick down", "tap SafeFront");
            ViewController safe = ViewerManager.GetInstance().getFrontViewer().getCurrentView();
            Assert.Equal("Safe", safe.getView().StringID);
            Assert.All(safe.GetComponentsInChildren<SpriteRenderer>(), r => Assert.Equal(1f, r.color.a));
        }

        [Fact]
        public void MovingToTheRoomAlreadyShownKeepsItShown()
        {
            using var room = new RoomRun();
            // Going to the view already shown leaves North shown, with the curtain still there to
            // look at.
            room.Go(RoomRun.NORTH);
            Assert.Equal("North", RoomRun.View());
            Assert.Contains("Curtain", room.Play.Player.Look());
        }

        // ---- lights ----

        [Fact]
        public void TheLightSwitchDarkensAndLightsTheRoomAndContinueRestoresIt()
        {
            using var room = new RoomRun();
            // A new game starts with the room lit.
            Assert.True(RoomRun.Shown("Brightness/Lit"));
            Assert.False(RoomRun.Shown("Brightness/Dark"));
            // The switch turns the room dark and shows the switch in its off state. The dark layer
            // on the west wall shows the glowing code.
            room.Do("tap LightSwitch");
            Assert.False(BrightnessManager.GetInstance().isLight());
            Assert.True(RoomRun.Shown("Brightness/Dark"));
            Assert.False(RoomRun.Shown("Brightness/Lit"));
            Assert.True(RoomRun.Shown("LightSwitch/SwitchOff"));
            room.Do("tap LeftArrow");
            Assert.Equal("West", RoomRun.View());
            Assert.True(RoomRun.Shown("Brightness/Dark/GlowCode"));

            // `Continue` restores the West view with the room still dark.
            room.Continue();
            Assert.Equal("West", RoomRun.View());
            Assert.True(RoomRun.Shown("Brightness/Dark/GlowCode"));
            room.Do("tap RightArrow");
            Assert.True(RoomRun.Shown("Brightness/Dark"));
            Assert.True(RoomRun.Shown("LightSwitch/SwitchOff"));
            // The switch lights the room again and shows its on state.
            room.Do("tap LightSwitch");
            Assert.True(RoomRun.Shown("Brightness/Lit"));
            Assert.True(RoomRun.Shown("LightSwitch/SwitchOn"));

            // After another `Continue` the room stays lit, and the west wall's glowing code is
            // hidden.
            room.Continue();
            Assert.True(RoomRun.Shown("Brightness/Lit"));
            room.Do("tap LeftArrow");
            Assert.False(RoomRun.Shown("Brightness/Dark/GlowCode"));
        }
    }
}
