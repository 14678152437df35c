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
            Build.Text("GlowCode", brightness.lightOFF_CurtainOFF.transform, -60, 380, "4271");

            Gimmick_TappedOpenClose_CheckGimmick cupboard = Placed<Gimmick_TappedOpenClose_CheckGimmick>(33, "Cupboard", view, -130, 250, 180, 140);
            Sides(cupboard, SEList.CLOSET);
            cupboard.checkGimmickIDs = new[] { 21 };
            cupboard.lockSE = SEList.LOCKED_DOOR;
            Placed<Gimmick_GetItem>(34, "Item_PhotoFrame", cupboard.openObject.transform, 0, 0, 80, 60, -1).getItemID = 10;

            Gimmick_OpenClose_CheckGimmick cabinet = Placed<Gimmick_OpenClose_CheckGimmick>(30, "Cabinet", view, -130, -180, 200, 180);
            Sides(cabinet, SEList.OPEN_DRAWER);
            cabinet.checkGimmickID = 29;
            cabinet.lockSE = SEList.LOCKED_DOOR;
            Placed<Gimmick_GetItem>(31, "Item_DrawerKey", cabinet.openObject.transform, 0, -40, 60, 60, -1).getItemID = 3;
            Gimmick_UseItem padlock = Placed<Gimmick_UseItem>(29, "Padlock", view, -130, -110, 60, 60, -1);
            padlock.useItemID = 2;
            padlock.tappedComment = "A small padlock.";
            padlock.itemUseComment = "";
            padlock.usedItemSE = SEList.OPEN_BOLT;
            padlock.unUsedItemSE = SEList.LOCKED_DOOR;

            Gimmick_ChangeView_CheckItem closet = Placed<Gimmick_ChangeView_CheckItem>(32, "ClosetDoor", view, 130, 0, 180, 360);
            closet.keyItemID = 5;
            closet.tappedComment = "The closet is locked.";
            closet.itemUseComment = "";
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
