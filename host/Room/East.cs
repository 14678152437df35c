/*
 * Lays out the east wall view that Room.View finds under "East": a clock opened with item 6, a
 * wooden box, a fade to the Desk view, and a safe door that stays shut until gimmick 56 is solved;
 * 56 is the SafeLock built in the Safe sub view. The number after each position is a gimmick ID,
 * and gimmicks and hints refer to one another by these values, so changing an ID means changing
 * every check that names it.
 */
using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>The east wall: the wooden box, the stopped clock, the safe and the way to the desk.</summary>
        static void East(ViewController iView)
        {
            Transform view = iView.transform;

            Gimmick_OpenClose_UseItem clock = Puzzle.Tappable<Gimmick_OpenClose_UseItem>("Clock", view, 120, 280, 16, 120, 120);
            // Puzzle.OpenClose must run before openObject is used, because the time text here and
            // the photo part under the safe door are both parented to it.
            Puzzle.OpenClose(clock, SEList.NONE, SEList.NONE);
            Build.Text("Time", clock.openObject.transform, -40, 0, "2:05");
            clock.checkItemIDs = new[] { 6 };
            clock.And_Calculate = false;
            clock.useSE = SEList.SET_USB;
            clock.unUsedSE = SEList.NG;
            // The battery model is keyed to item 6, the same item the clock accepts.
            Gimmick_Model_CheckItem battery = Build.Obj<SpriteRenderer>("BatteryModel", view, 120, 190, -1).gameObject.AddComponent<Gimmick_Model_CheckItem>();
            battery.id = 19;
            battery.keyItemID = 6;

            Puzzle.Tappable<Gimmick_WoodedBox>("WoodBox", view, -140, 150, 17, 160, 120);

            Gimmick_ChangeView desk = Puzzle.Tappable<Gimmick_ChangeView>("ToDesk", view, -120, -180, 11, 200, 160);
            desk.changeViewName = "Desk";
            desk.subView = false;
            desk.transitionType = TransitionType.FADE_IN;

            Gimmick_OpenClose_CheckGimmick safe = Puzzle.Tappable<Gimmick_OpenClose_CheckGimmick>("SafeDoor", view, 130, -200, 13, 160, 160);
            Puzzle.OpenClose(safe, SEList.OPEN_DOOR, SEList.OPEN_DOOR);
            safe.checkGimmickID = 56;
            safe.lockSE = SEList.LOCKED_DOOR;
            Puzzle.Tappable<Gimmick_GetItem>("Item_PhotoParts_Left", safe.openObject.transform, -30, -20, 14, 60, 60, -1).getItemID = 11;
            Puzzle.Tappable<Gimmick_OpenSubView>("SafeFront", view, 180, -100, 12, 50, 50, -1).addViewStringID = "Safe";
            // The lock model sits at the same spot as SafeFront and checks the same gimmick 56 as
            // the safe door.
            Gimmick_Destroy_CheckGimmick model = Build.Obj<SpriteRenderer>("SafeLockModel", view, 180, -100, -0.5f).gameObject.AddComponent<Gimmick_Destroy_CheckGimmick>();
            model.id = 15;
            model.checkGimmickID = 56;

            Hints(iView,
                new[] { "The wooden box is not locked.", "The clock has stopped.", "The TV may know the safe's numbers." },
                new[] { "Open the wooden box and take the card.", "Put the battery into the clock.", "Set the safe to 1 6 7." },
                18, 16, 56);
        }
    }
}
