/*
 * Drives the program from launch through the logo scenes to the title and checks its buttons and
 * dialogs. It also checks BGM handling and the pause, resume and back behaviour, using scene
 * names, settings, PlayerPrefs and the Play output. Several tests restart on the same save to show
 * what was persisted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TitleTests
    {
        const string TITLE_WAIT = "wait 6";

        [Fact]
        public void TheLogosLeadToTheTitle()
        {
            using var play = new Play();
            Assert.Equal("DALRIMEX_LOGO", Application.loadedLevelName);
            // Run still returns true for an unknown command, which is only reported in the output.
            // "back" further down returns false as the program quits.
            Assert.True(play.Player.Run("wait x"));
            Assert.Contains("unknown command: wait x", play.Output);
            play.Do("wait 3.5");
            Assert.Equal("PROJECT_LOGO", Application.loadedLevelName);
            play.Do("wait 3");
            Assert.Equal("TITLE", Application.loadedLevelName);
            Assert.Contains("[analytics] view Dalrimex Logo", play.Output);
            Assert.Contains("[analytics] view Project Logo", play.Output);
        }

        [Fact]
        public void NewGameWithoutASaveAsksTheDifficultyAndEntersMain()
        {
            using var play = new Play();
            play.Do(TITLE_WAIT, "tap btn_start");
            // From the difficulty dialog, "no" gives NORMAL hint mode.
            Assert.Contains("dialog: 難易度を選択してください。", play.Player.Look());
            play.Do("no", "wait 2");
            Assert.Equal("MAIN", Application.loadedLevelName);
            Assert.Equal(Hints.HintMode.NORMAL, Settings.GetInstance().hintMode);
        }

        [Fact]
        public void NewGameOverASaveAsksFirstAndNoLeavesTheTitleUsable()
        {
            using var play = new Play();
            // Starting a game once leaves a save. After a restart, the start button asks about
            // starting over, and "no" keeps the title working.
            play.Do(TITLE_WAIT, "tap btn_start", "yes", "wait 2").Restart().Do(TITLE_WAIT, "tap btn_start");
            Assert.Contains("最初からプレイしますか", play.Player.Look());
            play.Do("no", "tap btn_moregames");
            Assert.Equal("TITLE", Application.loadedLevelName);
            Assert.Contains("[app] open https://play.google.com/store/apps/developer?id=Dalrimex", play.Output);
            // "yes" confirms starting over, and the next "yes" picks EASY.
            play.Do("tap btn_start", "yes", "yes", "wait 2");
            Assert.Equal("MAIN", Application.loadedLevelName);
            Assert.Equal(Hints.HintMode.EASY, Settings.GetInstance().hintMode);
        }

        [Fact]
        public void ContinueIsGreyedWithoutASaveAndEntersMainWithOne()
        {
            using var play = new Play();
            play.Do(TITLE_WAIT);
            // Without a save, continue is tinted grey and Look does not offer it.
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f), GameObject.Find("btn_continue").GetComponent<SpriteRenderer>().color);
            Assert.DoesNotContain("btn_continue", play.Player.Look());
            play.Do("quit").Restart().Do(TITLE_WAIT, "tap btn_continue", "wait 2");
            Assert.Equal("MAIN", Application.loadedLevelName);
        }

        [Fact]
        public void TheBgmToggleStopsAndStartsTheTitleMusicAndIsSaved()
        {
            using var play = new Play();
            // Back on the title from the room, where the title's copy of the managers is destroyed.
            play.Do(TITLE_WAIT, "tap btn_start", "yes", "wait 3", "tap Btn_Home", "wait 3");
            Assert.Contains("[sound] play BGM_001", play.Output);
            int mark = play.Output.Length;
            // Turning BGM off stops the title music, and the setting survives a restart: no title
            // music plays until the toggle is tapped again.
            play.Do("tap btn_bgm");
            Assert.Contains("[sound] stop BGM_001", play.Since(mark));
            Assert.True(GameObject.Find("BGM_Off").activeSelf);
            mark = play.Output.Length;
            play.Restart().Do(TITLE_WAIT);
            Assert.False(Settings.GetInstance().bgmEnable);
            Assert.DoesNotContain("[sound] play BGM_001", play.Since(mark));
            play.Do("tap btn_bgm");
            Assert.Contains("[sound] play BGM_001", play.Since(mark));
        }

        [Fact]
        public void TheSystemMenuFoldsOutAndBack()
        {
            using var play = new Play();
            play.Do(TITLE_WAIT, "tap btn_system");
            Assert.Contains("FaceBook, Twitter", play.Player.Look());
            play.Do("tap btn_system");
            Assert.DoesNotContain("FaceBook", play.Player.Look());
        }

        [Fact]
        public void PauseSavesResumeShowsAnAdAndBackQuitsAfterSaving()
        {
            using var play = new Play();
            play.Do(TITLE_WAIT, "tap btn_bgm", "pause");
            // Reload reads the stored preferences again, and -1 as default tells a missing key
            // apart from 0. Pausing has saved BGM off.
            PlayerPrefs.Reload();
            Assert.Equal(0, PlayerPrefs.GetInt("SETTINGS_BGMENABLE", -1));
            play.Do("resume");
            Assert.Contains("[ad] interstitial", play.Output);
            play.Do("tap btn_bgm");
            // "back" returns false and quits, and the BGM-on setting is saved first.
            Assert.False(play.Player.Run("back"));
            Assert.Contains("[app] quit", play.Output);
            PlayerPrefs.Reload();
            Assert.Equal(1, PlayerPrefs.GetInt("SETTINGS_BGMENABLE", -1));
        }

        [Fact]
        public void TheTitleMusicGivesWayToTheMainMusicUnlessBgmIsOff()
        {
            using var play = new Play();
            play.Do(TITLE_WAIT, "tap btn_start", "yes");
            int mark = play.Output.Length;
            // The title music, played at half volume, fades out over its whole fade time.
            AudioSource title = Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Single(s => s.clip && s.clip.name == "BGM_001" && s.isPlaying);
            // Each frame the volume may not rise and must stay above zero until the source stops,
            // so the fade ends by stopping and not by reaching zero.
            for (float last = title.volume; title.isPlaying; last = title.volume, play.Player.Frames(1))
                Assert.InRange(title.volume, float.Epsilon, last);
            play.Do("wait 3");
            string main = play.Since(mark);
            Assert.Contains("[sound] play BGM_002", main);
            Assert.Contains("[sound] stop BGM_001", main);
            Assert.Contains("[sound] one shot SE_BUTTON_SELECT", play.Output);

            // With BGM turned off before continuing, entering MAIN starts no music at all.
            play.Restart().Do(TITLE_WAIT, "tap btn_bgm", "tap btn_continue");
            mark = play.Output.Length;
            play.Do("wait 3");
            Assert.Equal("MAIN", Application.loadedLevelName);
            Assert.DoesNotContain("[sound] play", play.Since(mark));
        }
    }
}
