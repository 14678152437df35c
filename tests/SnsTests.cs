/*
 * Checks the share buttons in the title's system menu by the text each one writes to the Play
 * output: game name, hashtag and store address.
 */
using Xunit;

namespace Tests
{
    public class SnsTests
    {
        [Fact]
        public void EachSnsButtonOnTheTitlePostsWithTheStoreAddress()
        {
            using var play = new Play();
            play.Do("wait 6", "tap btn_system", "tap FaceBook");
            Assert.Contains("[post] FACEBOOK: Escape Game - Guest Room\n#guest_room " + AppConst.STORE_URL, play.Output);
            play.Do("tap Twitter");
            // The Twitter text adds a two-digit time before the address, so a regex is used with
            // the address escaped.
            Assert.Matches(@"\[post\] TWITTER: Escape Game - Guest Room\n#guest_room\n\d\d:\d\d " + System.Text.RegularExpressions.Regex.Escape(AppConst.STORE_URL), play.Output);
        }
    }
}
