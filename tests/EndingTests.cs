/*
 * Checks the ENDING scene reached from a new game. `ToTheEnding` gives three items, places two
 * panels in the entrance, presses its button, and uses the third item on the door knob. It then
 * asserts that ENDING loaded. The tests follow the door animation, the clear time text and the
 * title button's dialog: yes prints a post line before TITLE loads, no prints none.
 */
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EndingTests
    {
        /// <summary>A new game taken out through the exit: the door panel made green, then the exit key on the knob.</summary>
        static RoomRun ToTheEnding()
        {
            var room = new RoomRun();
            // Given items fill bar slots in order, so `Icon#1` to `Icon#3` select them one by one.
            room.Give(13, 14, 20).Do("tap EntrancePanel", "tap Icon#1", "tap TapPanelRange", "tap Icon#2", "tap TapPanelRange", "tap Button", "wait 1");
            room.Do("tap Icon#3", "tap DoorKnob");
            Assert.Equal("ENDING", Application.loadedLevelName);
            return room;
        }

        [Fact]
        public void TheDoorOpensTheClearTimeFadesInAndTitleSharesOnYes()
        {
            using RoomRun room = ToTheEnding();
            Assert.True(RoomRun.Shown("OpenDoor(Clone)"));
            // After four seconds the opening door is gone and the end door is shown.
            room.Do("wait 4");
            Assert.False(RoomRun.Shown("OpenDoor(Clone)"));
            Assert.True(RoomRun.Shown("EndDoor(Clone)"));
            float timer = TimerManager.GetInstance().getTimer();
            // The route takes over ten seconds of game time, so the clear time is not zero.
            Assert.True(timer > 10f);
            TextMesh clearTime = Scene_Ending.GetInstance()._ClearTime;
            // The clear time is the timer cut to whole seconds and written as hh:mm:ss. For
            // example, 12.7 s gives "CLEAR TIME 00:00:12". Alpha 1 shows the fade-in has ended.
            Assert.Equal("CLEAR TIME " + TimeSpan.FromSeconds((int)timer).ToString(@"hh\:mm\:ss"), clearTime.text);
            Assert.Equal(1f, clearTime.color.a);

            room.Do("tap Btn_Title");
            Assert.Contains("dialog: クリアおめでとう！", room.Play.Player.Look());
            // Answering yes prints a TWITTER post line, then TITLE loads after two seconds.
            room.Do("yes", "wait 2");
            Assert.Contains("[post] TWITTER: ", room.Play.Output);
            Assert.Equal("TITLE", Application.loadedLevelName);
        }

        [Fact]
        public void CreditShowsTheCreditsAndTitleWithoutSharingPostsNothing()
        {
            using RoomRun room = ToTheEnding();
            // The credit button shows the credit view in place of the end door.
            room.Do("wait 4", "tap Btn_Credit");
            Assert.True(RoomRun.Shown("Menu_Ending(Clone)/viewCredit"));
            Assert.False(RoomRun.Shown("EndDoor(Clone)"));
            // Answering no to the dialog still returns to TITLE, but nothing is posted.
            room.Do("tap Btn_Title", "no", "wait 2");
            Assert.DoesNotContain("[post]", room.Play.Output);
            Assert.Equal("TITLE", Application.loadedLevelName);
        }
    }
}
