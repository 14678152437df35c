/*
 * Lays out the west wall view: a code shown on the dark look, a cupboard that waits for the south
 * wall button (gimmick 21), a cabinet that waits for its padlock (29), and a closet door that
 * needs item 5 to open the Closet sub view. The padlock takes item 2, the small key that the Vent
 * view gives, and the opened cabinet then gives item 3.
 */
using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>The west wall: the code that glows in the dark, the padlocked cabinet, the closet and the cupboard.</summary>
        static void West(ViewController iView)
        {
            Transform view = iView.transform;
            ViewBrightness brightness = Brightness(view);
            // The code is a child of the light-off, curtain-off look, so it appears with that look
            // and not with the other three.
            Build.Text("GlowCode", brightness.lightOFF_CurtainOFF.transform, -60, 380, "4271");

            Gimmick_TappedOpenClose_CheckGimmick cupboard = Puzzle.Tappable<Gimmick_TappedOpenClose_CheckGimmick>("Cupboard", view, -130, 250, 33, 180, 140);
            Puzzle.OpenClose(cupboard, SEList.CLOSET, SEList.CLOSET);
            // 21 is the south wall's Gimmick_TapFinish button, which is finished by a single tap.
            cupboard.checkGimmickIDs = new[] { 21 };
            cupboard.lockSE = SEList.LOCKED_DOOR;
            Puzzle.Tappable<Gimmick_GetItem>("Item_PhotoFrame", cupboard.openObject.transform, 0, 0, 34, 80, 60, -1).getItemID = 10;

            Gimmick_OpenClose_CheckGimmick cabinet = Puzzle.Tappable<Gimmick_OpenClose_CheckGimmick>("Cabinet", view, -130, -180, 30, 200, 180);
            Puzzle.OpenClose(cabinet, SEList.OPEN_DRAWER, SEList.OPEN_DRAWER);
            // 29 is the padlock built below. IDs are matched by value, so the padlock can be built
            // after the cabinet that checks it.
            cabinet.checkGimmickID = 29;
            cabinet.lockSE = SEList.LOCKED_DOOR;
            Puzzle.Tappable<Gimmick_GetItem>("Item_DrawerKey", cabinet.openObject.transform, 0, -40, 31, 60, 60, -1).getItemID = 3;
            Gimmick_UseItem padlock = Puzzle.Tappable<Gimmick_UseItem>("Padlock", view, -130, -110, 29, 60, 60, -1);
            padlock.useItemID = 2;
            padlock.tappedComment = "A small padlock.";
            padlock.usedItemSE = SEList.OPEN_BOLT;
            padlock.unUsedItemSE = SEList.LOCKED_DOOR;

            Gimmick_ChangeView_CheckItem closet = Puzzle.Tappable<Gimmick_ChangeView_CheckItem>("ClosetDoor", view, 130, 0, 32, 180, 360);
            closet.keyItemID = 5;
            closet.tappedComment = "The closet is locked.";
            closet.changeViewName = "Closet";
            closet.subView = true;
            closet.changeViewSE = SEList.OPEN_DOOR;

            Hints(iView,
                new[] { "The padlock needs a small key.", "The cupboard is opened from elsewhere.", "The closet needs its key." },
                new[] { "Use the small key from the vent.", "Press the button on the south wall.", "Cut the cushion on the desk." },
                29, 33);
        }
    }
}
