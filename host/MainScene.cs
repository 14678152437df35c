/*
 * Builds the main room scene in code and answers the prefab paths that the scene and the room
 * load. MainScene makes each object with Build, fills the fields an inspector would hold, and
 * links objects that point at each other, such as the menu and the viewer manager. Prefabs.Room
 * sends view paths to Room.View and hands every other path down a chain of builders. MainUI, the
 * first of these, makes the item slot, the three windows and the debug menu from the shared Window
 * and TextBox helpers.
 */
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The room: its data, the viewers, menus, item bar and windows. Created in the order their Awake needs each
        /// other; the managers come from the title.
        /// </summary>
        static void MainScene()
        {
            Camera();
            Build.Obj<GimmickManager>("GimmickManager");
            Data<Items>("Items", "Items.xml");
            Data<Gimmicks>("Gimmicks", "Gimmicks.xml");
            Hints hints = Data<Hints>("Hints", "Hints.xml");
            // The hint list is matched to the room's gimmick IDs, and its controller array is set
            // to an empty array instead of being left null.
            hints.gimmickID = Room.HINT_GIMMICK_IDS;
            hints.checkGimmickController = new GimmickController[0];
            Data<Views>("Views", "Views.xml");
            Build.Obj<BrightnessManager>("BrightnessManager");
            Build.Obj<UIWindowManager>("UIWindowManager");

            // x -255 is exactly three slot spaces (3 × 85) left of x 0, and the bar shares z -300
            // with the main menu.
            Menu_ItemSlot bar = Build.Obj<Menu_ItemSlot>("Menu_ItemSlot", null, -255, -500, -300);
            bar.sortMode = Menu_ItemSlot.SortMode.ACQUISITION_ORDER;
            bar.slotNum = 7;
            bar.slotSpace = 85;
            bar.itemSlotsRoot = Build.Obj("ItemSlots", bar.transform).transform;
            bar.selectFrame = Build.Obj<SpriteRenderer>("SelectFrame", bar.transform, 0, 0, -2).transform;
            Build.Obj<Menu_ItemWindow>("Menu_ItemWindow");

            Menu_Main menu = Build.Obj<Menu_Main>("Menu_Main", null, 0, 0, -300);
            // Home and Hint are placed only as tap targets, and no menu field keeps them, unlike
            // the three arrows below.
            Build.Button<BRMenuButton>("Btn_Home", menu.transform, -250, 500);
            Build.Button<BRMenuButton>("Btn_Hint", menu.transform, 250, 500);
            // The prev arrow is a wide 200×60 strip at the bottom and the side arrows are tall
            // 60×200 strips. The field name arrowRigth is used as it is declared.
            menu.arrowPrev = Build.Button<BRMenuButton>("PrevArrow", menu.transform, 0, -420, 200, 60).gameObject;
            menu.arrowLeft = Build.Button<BRMenuButton>("LeftArrow", menu.transform, -280, 0, 60, 200).gameObject;
            menu.arrowRigth = Build.Button<BRMenuButton>("RightArrow", menu.transform, 280, 0, 60, 200).gameObject;

            ViewerManager viewers = Build.Obj<ViewerManager>("ViewerManager");
            menu.viewManager = viewers;
            viewers.menuMain = menu;
            SubViewer sub = Build.Obj<SubViewer>("SubViewer");
            sub.viewRoot = Build.Obj("ViewRoot", sub.transform, 0, 0, -50).transform;
            // The blind is a 640×1136 tap area at z -40, ten units off the sub view root's -50,
            // and it is switched off at once.
            sub.blind = Build.Button("Blind", sub.transform, 0, 0, 640, 1136, -40);
            sub.blind.SetActive(false);
            // The close button is a child of the blind, so it is hidden while the blind is
            // inactive. Its handler is the sub viewer's object.
            Build.Button<BR_Button>("close", sub.blind.transform, 250, 420).handler = sub.gameObject;
            viewers.subViewer = sub;
            MainViewer main = Build.Obj<MainViewer>("MainViewer");
            main.viewRoot = Build.Obj("ViewRoot", main.transform).transform;
            main.startView = 1;
            viewers.mainViewer = main;

            Build.Obj<Scene_Main>("Scene_Main");
            Build.Obj<DebugManager>("DebugManager");
        }

        /// <summary>A data singleton with its list imported from the game's XML before it wakes.</summary>
        static T Data<T>(string iName, string iFile) where T : XMLSingleton<T>
        {
            T data = Build.Obj<T>(iName);
            data.XML = Build.Data(iFile);
            data.Import();
            return data;
        }
    }

    public static partial class Prefabs
    {
        static Object Room(string iPath)
        {
            // A path such as Views/View_X passes only the part after the prefix, here X, to
            // Room.View.
            if (iPath.StartsWith("Views/View_")) return Host.Room.View(iPath.Substring("Views/View_".Length));
            // MainUI and PuzzleAsset return null for a path they do not know, which passes the
            // path on down the chain. The first result that is not null wins.
            return MainUI(iPath) ?? Host.Room.ItemPrefab(iPath) ?? Host.Room.PuzzleAsset(iPath);
        }

        static Object MainUI(string iPath)
        {
            switch (iPath)
            {
                case "UIs/ItemSlot":
                    {
                        ItemSlot slot = Build.Obj<ItemSlot>("ItemSlot");
                        slot.iconLocator = Build.Button<BRMenuButton>("Icon", slot.transform, 0, 0, 80, 80).transform;
                        slot.usedBlind = Build.Obj<SpriteRenderer>("UsedBlind", slot.transform, 0, 0, -2);
                        return slot.gameObject;
                    }
                case "UIs/TextWindow":
                    {
                        TextWindow window = Window<TextWindow>("TextWindow");
                        window.textBox = TextBox(window.transform);
                        return window.gameObject;
                    }
                case "UIs/ItemWindow":
                    {
                        ItemWindow window = Window<ItemWindow>("ItemWindow");
                        window._textBox = TextBox(window.transform);
                        window.dialogUILocator = Build.Obj("DialogUILocator", window.transform, 0, 60, -5).transform;
                        return window.gameObject;
                    }
                case "UIs/ItemTextWindow":
                    {
                        ItemTextWindow window = Window<ItemTextWindow>("ItemTextWindow");
                        window.itemWindowLocator = Build.Obj("ItemWindowLocator", window.transform, 0, 60).transform;
                        window.textWindowLocator = Build.Obj("TextWindowLocator", window.transform, 0, -200).transform;
                        return window.gameObject;
                    }
                case "UIs/Menu_Debug":
                    {
                        Menu_Debug debug = Build.Obj<Menu_Debug>("Menu_Debug");
                        // There are two button groups, Room at y 200 and Item at y 0. Each gets
                        // Add and Sub at x -200 and -100, then Room adds Move and Item adds Get
                        // and Release.
                        Transform room = Build.Obj<MenuButtonGroup>("Room", debug.transform, 0, 200).transform;
                        Transform item = Build.Obj<MenuButtonGroup>("Item", debug.transform, 0, 0).transform;
                        foreach (Transform group in new[] { room, item })
                        {
                            Build.Button<TapTypeBehaviour>("Add", group, -200, 0, 80, 80);
                            Build.Button<TapTypeBehaviour>("Sub", group, -100, 0, 80, 80);
                        }
                        Build.Button<TapTypeBehaviour>("Move", room, 0, 0, 80, 80);
                        Build.Button<TapTypeBehaviour>("Get", item, 0, 0, 80, 80);
                        Build.Button<TapTypeBehaviour>("Release", item, 100, 0, 80, 80);
                        debug.roomValue = Build.Text("RoomValue", room, 150, 0, "000");
                        debug.itemValue = Build.Text("ItemValue", item, 200, 0, "000");
                        // Reset gets a MenuButtonGroup through Button<T>, which adds one because a
                        // fresh button has none, and then gets a TapTypeBehaviour beside it.
                        Build.Button<MenuButtonGroup>("Reset", debug.transform, 0, -200, 200, 80).gameObject.AddComponent<TapTypeBehaviour>();
                        return debug.gameObject;
                    }
            }
            return null;
        }

        /// <summary>A window with its four buttons, which it shows as its response type asks.</summary>
        static T Window<T>(string iName) where T : UIWindow
        {
            T window = Build.Obj<T>(iName);
            // Close sits at the top right. Yes and No sit 100 to either side of x 0 on the bottom
            // row, with OK at x 0 on the same row. All four are 10 units off the window in z.
            window.Button_Close = Build.Button("Button_Close", window.transform, 200, 250, 80, 80, -10).transform;
            window.Button_Yes = Build.Button("Button_Yes", window.transform, -100, -250, 120, 80, -10).transform;
            window.Button_No = Build.Button("Button_No", window.transform, 100, -250, 120, 80, -10).transform;
            window.Button_OK = Build.Button("Button_OK", window.transform, 0, -250, 120, 80, -10).transform;
            return window;
        }

        /// <summary>A text box that wraps its text to 500 units.</summary>
        static TextBox TextBox(Transform iParent)
        {
            TextBox box = Build.Obj<TextBox>("TextBox", iParent, -250, -100, -5);
            box.Area = new Rect(0, -100, 500, 100);
            // Build.Obj adds only the TextBox, so the TextMesh read here has to exist once TextBox
            // is added.
            box.GetComponent<TextMesh>().characterSize = 100f;
            return box;
        }
    }
}
