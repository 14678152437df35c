using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>
        /// The switch lock, a sub view from the south wall: ten switches 0..9; exactly 2, 5 and 8 on (the photo's
        /// numbers) solves it and takes the photo and its pieces from the bar.
        /// </summary>
        static void Password(ViewController iView)
        {
            Transform root = iView.transform;

            // 57 PasswordLock: its child Numbers holds the switches Number_000..Number_009.
            Gimmick_PadlockWithPassword password = Puzzle.Passive<Gimmick_PadlockWithPassword>("PasswordLock", root, 0, 0, 57);
            password.correctNumbers = new[] { 2, 5, 8 };
            Transform numbers = Build.Obj("Numbers", password.transform).transform;
            for (int i = 0; i < 10; i++)
            {
                GameObject key = Puzzle.Key(string.Format("Number_{0:000}", i), numbers, -200 + 100 * (i % 5), 100 - 200 * (i / 5), 80, 80, i.ToString());
                Switch toggle = key.AddComponent<Switch>();
                toggle.startOFF = true;
                toggle.switch_On = Puzzle.Picture("On", "on", null, key.transform, 0, -30);
                toggle.switch_Off = Puzzle.Picture("Off", "off", null, key.transform, 0, -30);
            }

            Hints(iView, new[] { "Complete the photo." }, new[] { "Switch on 2, 5 and 8." }, 57);
        }
    }
}
