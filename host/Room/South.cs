using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>
        /// The south wall: the TV (a clue for the safe, read with the remote selected), the wall button that shows
        /// the colour order and opens the west cupboard, the colour panel, the way to the switch lock and the locker
        /// it opens, and the sign back to the title.
        /// </summary>
        static void South(ViewController iView)
        {
            Transform root = iView.transform;

            // 20 TV: the remote selected turns it on, then steps the channel 1..12.
            Gimmick_TVController tv = Puzzle.Tappable<Gimmick_TVController>("TV", root, -150, 300, 20, 200, 140);
            tv.screenLocator = Build.Obj("Screen", tv.transform, 0, 10, -1).transform;
            tv.channelLocator = Build.Obj("Channel", tv.transform, 70, -50, -1).transform;
            Switch power = Build.Obj<Switch>("Power", tv.transform, -80, -55);
            power.switch_On = Puzzle.Picture("On", "on", null, power.transform);
            power.switch_Off = Puzzle.Picture("Off", "off", null, power.transform);
            tv.tv_switch = power;
            tv.inputedSE = SEList.SWITCH;

            // 21 WallButton: one tap finishes it, then the animation shows the colour order and the west cupboard.
            Gimmick_TapFinish button = Puzzle.Tappable<Gimmick_TapFinish>("WallButton", root, 150, 300, 21, 80, 80);
            button.unFinishObject = Puzzle.Picture("ButtonUp", "button", null, button.transform);
            button.finishObject = Puzzle.Picture("ButtonDown", "pressed", null, button.transform);
            button.gimmickTapSE = SEList.BUTTON_SELECT;
            button.gimmickOkSE = SEList.OK;
            OpenOtherGimmickAnimation animation = Build.Obj<OpenOtherGimmickAnimation>("OpenAnim", root, 0, 0, -20, false);
            animation._ViewScene1 = AnimationScene("Scene1", animation.transform, "Red Yellow Blue");
            animation._ViewScene2 = AnimationScene("Scene2", animation.transform, "the cupboard in the west opens");
            button._ViewOpenAnimation = animation;

            // 22 ToPassword: the switch lock, a sub view.
            Gimmick_ChangeView toPassword = Puzzle.Tappable<Gimmick_ChangeView>("ToPassword", root, 150, 100, 22, 100, 80);
            toPassword.changeViewName = "Password";
            toPassword.subView = true;
            toPassword.transitionType = TransitionType.FADE_IN;
            toPassword.changeViewSE = SEList.BUTTON_SELECT;
            Puzzle.AddText(toPassword.gameObject, "switch lock");

            // 23 Locker: opens once the switch lock (57) is solved; 24 the glasses card inside.
            Gimmick_OpenClose_CheckGimmick locker = Puzzle.Tappable<Gimmick_OpenClose_CheckGimmick>("Locker", root, 150, -120, 23, 160, 200);
            locker.checkGimmickID = 57;
            locker.lockSE = SEList.LOCKED_DOOR;
            Transform lockerOpen = Puzzle.OpenClose(locker, SEList.OPEN_DOOR, SEList.OPEN_DOOR, "open locker", "locker");
            Puzzle.GetItem("Item_CardGlasses", lockerOpen, 0, 0, 24, 16);

            // 25 PasswordLockModel: the lock hanging on the locker, gone once the switch lock is solved.
            Puzzle.Tappable<Gimmick_Model_CheckGimmick>("PasswordLockModel", root, 150, -260, 25, 60, 60).keyGimmickID = 57;

            // 26 ColorPanel: the last three tiles tapped must be Red, Yellow, Blue; 27 the blue panel inside.
            Gimmick_ColorPanel colours = Puzzle.Passive<Gimmick_ColorPanel>("ColorPanel", root, -150, -50, 26);
            colours._correctValues = new[] { "Red", "Yellow", "Blue" };
            colours.panelTapSE = SEList.BUTTON_SELECT;
            colours.gimmickOkSE = SEList.OK;
            Transform coloursOpen = Puzzle.OpenClose(colours, SEList.OPEN_BOX, SEList.OPEN_BOX, "open panel box", "panel box");
            string[] tiles = { "Red", "Yellow", "Blue", "Green" };
            Color[] tileColours = { Color.red, Color.yellow, Color.blue, Color.green };
            for (int i = 0; i < tiles.Length; i++)
            {
                TapTypeBehaviour tile = Build.Button<TapTypeBehaviour>(tiles[i], colours.transform, -75 + 50 * i, 100, 45, 45);
                tile.reactionType = TapTypeBehaviour.ReactionType.TAP;
                Puzzle.AddText(tile.gameObject, tiles[i]).color = tileColours[i];
            }
            Puzzle.GetItem("Item_Panel_Blue", coloursOpen, 0, -20, 27, 13);

            // 28 TitleSign: back to the title.
            Gimmick_ChangeScene sign = Puzzle.Tappable<Gimmick_ChangeScene>("TitleSign", root, -150, -300, 28, 120, 60);
            sign.changeScene = Scene.TITLE;
            Puzzle.AddText(sign.gameObject, "EXIT?");

            Hints(iView,
                new[] { "What does the wall button do?", "Remember the colours you saw.", "The photo holds the numbers." },
                new[] { "Press the wall button and watch.", "Tap Red, Yellow, Blue.", "Switch on 2, 5 and 8." },
                21, 26, 57);
        }

        /// <summary>A scene of the wall button's animation: a faded picture with its text.</summary>
        static ViewController AnimationScene(string iName, Transform iParent, string iText)
        {
            GameObject scene = Puzzle.Picture(iName, iText, null, iParent);
            return scene.AddComponent<ViewController>();
        }
    }
}
