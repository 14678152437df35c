using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>
        /// The safe's dials, a sub view from the east wall: three digits, each turned by its button; 1 6 7 (the TV's
        /// coloured channels) opens the safe, takes the remote and closes the sub view.
        /// </summary>
        static void Safe(ViewController iView)
        {
            Transform root = iView.transform;

            // 56 SafeLock: no tap target of its own; the digits' buttons check it.
            Gimmick_PadLockWithNumbers safe = Puzzle.Passive<Gimmick_PadLockWithNumbers>("SafeLock", root, 0, 100, 56);
            Puzzle.AddText(safe.gameObject, "safe");
            safe.correctNumbers = new[] { 1, 6, 7 };
            safe.inputedNumbers = new InputNumber[3];
            for (int i = 0; i < 3; i++)
            {
                PasswordInputNumber digit = Build.Obj<PasswordInputNumber>("Digit" + (i + 1), safe.transform, -120 + 120 * i, 0);
                digit.numberLocator = Build.Obj("NumberLocator", digit.transform, 0, 0, -1).transform;
                digit.resoucesPath = "FontNumbers/Digital";
                digit.tapButtonSE = SEList.NUMBER_INPUT;
                Puzzle.Key("Button", digit.transform, 0, -120, 80, 60, "+");
                safe.inputedNumbers[i] = digit;
            }

            Hints(iView, new[] { "The TV's channels." }, new[] { "1, 6, 7." }, 56);
        }
    }
}
