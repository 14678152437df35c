using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>
        /// The closet, a sub view from the west wall: the shape order lock (the vent's clue), the panel lock (the
        /// diary page's shapes) and the cross box that takes the four picture cards and holds the exit key.
        /// </summary>
        static void Closet(ViewController iView)
        {
            Transform root = iView.transform;

            // 50 OrderLock: the last three shapes tapped must be Circle, Triangle, Square; 51 the lipstick card inside.
            Gimmick_OrderLock order = Puzzle.Passive<Gimmick_OrderLock>("OrderLock", root, -130, 300, 50);
            order._correctValues = new[] { "Circle", "Triangle", "Square" };
            order.panelTapSE = SEList.BUTTON_SELECT;
            order.gimmickOkSE = SEList.OK;
            Transform orderOpen = Puzzle.OpenClose(order, SEList.OPEN_BOX, SEList.OPEN_BOX, "open", "shape lock");
            string[] shapes = { "Circle", "Triangle", "Square" };
            string[] marks = { "●", "▲", "■" };
            for (int i = 0; i < shapes.Length; i++) Puzzle.Key(shapes[i], order.transform, -60 + 60 * i, 80, 50, 50, marks[i]);
            Puzzle.GetItem("Item_CardLipstick", orderOpen, 0, -20, 51, 19);

            // 52 PanelLock: three panels turned through ■◆●▲ to ◆▲● (index 1 3 2); 53 the right photo piece inside.
            Gimmick_PanelLock panels = Puzzle.Tappable<Gimmick_PanelLock>("PanelLock", root, 130, 300, 52, 180, 100);
            panels.panelCorrect = new[] { 1, 3, 2 };
            panels.panelChangeSE = SEList.DIAL;
            panels.gimmickOkSE = SEList.OK;
            Transform panelsOpen = Puzzle.OpenClose(panels, SEList.OPEN_DRAWER, SEList.OPEN_DRAWER, "open drawer", "panel drawer");
            panels.panelObjects = new PanelObject[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject button = Puzzle.Key("PanelButton" + (i + 1), panels.transform, -60 + 60 * i, 90, 50, 50);
                PanelButtonGroup group = button.AddComponent<PanelButtonGroup>();
                group.panelObject = Puzzle.Panels(button, "S", new[] { "■", "◆", "●", "▲" }, 0);
                panels.panelObjects[i] = group.panelObject;
            }
            Puzzle.GetItem("Item_PhotoParts_Right", panelsOpen, 50, 0, 53, 12);

            // 54 CrossBox: glasses and phone in the top row, piano and lipstick in the bottom row; 55 the exit key.
            Gimmick_CrossminusBox cross = Puzzle.Passive<Gimmick_CrossminusBox>("CrossBox", root, 0, -120, 54);
            cross.cardSetSE = SEList.SET_CARD;
            Transform crossOpen = Puzzle.OpenClose(cross, SEList.OPEN_BOX, SEList.OPEN_BOX, "open cross box", "cross box");
            cross.itemLocator_TopLeft = Build.Button<BR_Button>("TopLeft", cross.transform, -60, 60, 100, 100).transform;
            cross.itemLocator_TopRight = Build.Button<BR_Button>("TopRight", cross.transform, 60, 60, 100, 100).transform;
            cross.itemLocator_BottomLeft = Build.Button<BR_Button>("BottomLeft", cross.transform, -60, -60, 100, 100).transform;
            cross.itemLocator_BottomRight = Build.Button<BR_Button>("BottomRight", cross.transform, 60, -60, 100, 100).transform;
            Puzzle.GetItem("Item_ExitKey", crossOpen, 0, -190, 55, 20);
        }
    }
}
