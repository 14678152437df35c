using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>
        /// The desk, a close-up of the east wall: the drawers, the battery, the cushion with the closet key sewn in,
        /// the diary with its number keys (4271, read in the dark), the dial lock of the diary case (205, the clock)
        /// and the card key box (312, the back of the card key).
        /// </summary>
        static void Desk(ViewController iView)
        {
            Transform root = iView.transform;

            // 35 Drawer, 36 the scissors inside.
            Gimmick_Drawer drawer = Puzzle.Tappable<Gimmick_Drawer>("Drawer", root, -150, -250, 35, 160, 80);
            drawer.openObject = Puzzle.Picture("DrawerOpen", "open drawer", null, drawer.transform);
            drawer.closeObject = Puzzle.Picture("DrawerClosed", "drawer", null, drawer.transform);
            Puzzle.GetItem("Item_Scissors", drawer.openObject.transform, 50, 0, 36, 4);

            // 37 the battery on the desk.
            Puzzle.GetItem("Item_Battery", root, -150, 200, 37, 6);

            // 38 LockedDrawer: opens with the drawer key; 39 the card key inside.
            Gimmick_TappedOpenClose_UseItem locked = Puzzle.Tappable<Gimmick_TappedOpenClose_UseItem>("LockedDrawer", root, 150, -250, 38, 160, 80);
            locked.checkItemID = 3;
            locked.lockSE = SEList.LOCKED_DOOR;
            locked.useItemSE = SEList.OPEN_DRAWER;
            Transform lockedOpen = Puzzle.OpenClose(locked, SEList.OPEN_DRAWER, SEList.OPEN_DRAWER, "open drawer", "locked drawer");
            Puzzle.GetItem("Item_CardKey01", lockedOpen, 50, 0, 39, 8);

            // 40 Cushion: the scissors selected cut out the closet key.
            Gimmick_GetItem_WithKeyItem cushion = Puzzle.Tappable<Gimmick_GetItem_WithKeyItem>("Cushion", root, 150, 200, 40, 120, 60);
            cushion.getItemID = 5;
            cushion.keyItemID = "Scissors";
            cushion.deleteKeyItem = true;
            Puzzle.AddText(cushion.gameObject, "cushion");

            // 41 Diary: keys "0".."9" fill the four digits; 4 2 7 1 opens it; 42 the TV remote inside.
            Gimmick_Diary diary = Puzzle.Passive<Gimmick_Diary>("Diary", root, 0, -20, 41);
            diary._correctValues = new[] { 4, 2, 7, 1 };
            diary.panelTapSE = SEList.NUMBER_INPUT;
            diary.inputNgSE = SEList.NG;
            diary.gimmickOkSE = SEList.OK;
            Transform diaryOpen = Puzzle.OpenClose(diary, SEList.OPEN_BOX, SEList.OPEN_BOX, null, "diary");
            Transform display = Build.Obj("Display", diary.closeObject.transform, 0, 60).transform;
            diary._InputedPanels = new PanelObject[4];
            for (int i = 0; i < 4; i++)
                diary._InputedPanels[i] = Puzzle.Panels(Build.Obj("DiaryDigit" + (i + 1), display, -60 + 40 * i, 0), "D", Puzzle.DIGITS, 10);
            for (int i = 0; i < 10; i++)
                Puzzle.Key(i.ToString(), diary.closeObject.transform, -100 + 50 * (i % 5), -10 - 50 * (i / 5), 40, 40, i.ToString());
            Build.Text("PageText", diaryOpen, 0, 40, "◆▲●");
            Puzzle.GetItem("Item_TVController", diaryOpen, 0, -40, 42, 7);

            // 43 DiaryLock: three dials, 2 0 5 (the clock's time).
            Gimmick_Daiary diaryLock = Puzzle.Passive<Gimmick_Daiary>("DiaryLock", root, -150, 380, 43);
            diaryLock.correct = new[] { 2, 0, 5 };
            Puzzle.OpenClose(diaryLock, SEList.OPEN_BOX, SEList.NONE, "unlocked", "dial lock");
            diaryLock.panelObjects = new PanelObject[3];
            for (int i = 0; i < 3; i++)
                diaryLock.panelObjects[i] = Puzzle.Panels(Puzzle.Key("DiaryDial" + (i + 1), diaryLock.transform, -50 + 50 * i, 0, 40, 40), "N", Puzzle.DIGITS, 0);

            // 44 DiaryCase: opens once the dial lock is solved; 45 the yellow panel inside.
            Gimmick_OpenClose_CheckGimmick diaryCase = Puzzle.Tappable<Gimmick_OpenClose_CheckGimmick>("DiaryCase", root, -150, 290, 44, 160, 60);
            diaryCase.checkGimmickID = 43;
            diaryCase.lockSE = SEList.LOCKED_DOOR;
            Transform caseOpen = Puzzle.OpenClose(diaryCase, SEList.OPEN_BOX, SEList.OPEN_BOX, "open case", "case");
            Puzzle.GetItem("Item_Panel_Yellow", caseOpen, 60, 0, 45, 14);

            // 46 CardKeyBox: locked until its own three dials read 3 1 2 (the back of the card key), then the lid
            // toggles; 47 the phone card inside.
            Gimmick_CardKeyBox box = Puzzle.Tappable<Gimmick_CardKeyBox>("CardKeyBox", root, 150, 380, 46, 160, 60);
            box.checkGimmickIDs = new[] { 46 };
            box.correct = new[] { 3, 1, 2 };
            box.lockSE = SEList.LOCKED_DOOR;
            Transform boxOpen = Puzzle.OpenClose(box, SEList.OPEN_BOX, SEList.OPEN_BOX, "open box", "card key box");
            box.panelObjects = new PanelObject[3];
            for (int i = 0; i < 3; i++)
                box.panelObjects[i] = Puzzle.Panels(Puzzle.Key("CardDial" + (i + 1), box.closeObject.transform, -50 + 50 * i, -80, 40, 40), "C", Puzzle.DIGITS, 0);
            Puzzle.GetItem("Item_CardPhone", boxOpen, 0, -80, 47, 17);

            Hints(iView,
                new[] { "Something is sewn into the cushion.", "Turn off the light, look at the west wall.", "Flip the card key.", "The clock shows a time." },
                new[] { "Use the scissors on the cushion.", "Enter 4271 in the diary.", "The back says 312.", "Set the diary lock to 2 0 5." },
                40, 41, 46, 43);
        }
    }
}
