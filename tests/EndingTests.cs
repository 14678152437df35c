using System;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EndingTests
    {
        [Fact]
        public void TheEndingFadesInThePlayTimeCountedInMain()
        {
            using var play = new Play();
            play.Do("wait 6", "tap btn_start", "yes", "wait 10");
            SceneManager.GetInstance().changeScene(Scene.ENDING);
            play.Do("wait 5");
            Assert.Equal("ENDING", Application.loadedLevelName);
            float timer = TimerManager.GetInstance().getTimer();
            Assert.InRange(timer, 10f, 20f);
            TextMesh clearTime = Scene_Ending.GetInstance()._ClearTime;
            Assert.Equal("CLEAR TIME " + TimeSpan.FromSeconds((int)timer).ToString(@"hh\:mm\:ss"), clearTime.text);
            Assert.Equal(1f, clearTime.color.a);
        }
    }
}
