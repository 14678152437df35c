using System;
using System.Linq;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// A new game in the room, with the game's own debug menu to move to a view by number and to get items by number
    /// (Items.xml: 1 Driver, 2 SmallKey, 3 DrawerKey, 4 Scissors, 5 ClosetKey, 6 Battery, 7 TVController,
    /// 8 CardKey01, 9 CardKey01_Reverse, 10 PhotoFrame, 11/12 PhotoParts_Left/Right, 13 Panel_Blue, 14 Panel_Yellow,
    /// 15 Panel_Green, 16 CardGlasses, 17 CardPhone, 18 CardPiano, 19 CardLipstick, 20 ExitKey, 25 Panel_Red).
    /// </summary>
    sealed class RoomRun : IDisposable
    {
        public const int NORTH = 1, EAST = 2, SOUTH = 3, WEST = 4, DESK = 5;
        public readonly Play Play;

        /// <summary>A new game from the title, EASY ("yes") or NORMAL ("no"), standing in the first view.</summary>
        public RoomRun(string iEasy = "yes")
        {
            Play = new Play();
            Play.Do("wait 6", "tap btn_start", iEasy, "wait 3");
        }

        public RoomRun Do(params string[] iCommands) { Play.Do(iCommands); return this; }

        /// <summary>Debug menu: Room Move to the view of that number.</summary>
        public RoomRun Go(int iView)
        {
            Play.Do("gui DEBUG");
            Count(Play, "#1", UnityEngine.Object.FindObjectOfType<Menu_Debug>().roomValue, iView);
            return Do("tap Move", "gui DEBUG");
        }

        public RoomRun Give(params int[] iItems) { Give(Play, iItems); return this; }

        /// <summary>Debug menu: Item Get of each number, into the next free slot; the menu is closed again afterwards.</summary>
        public static void Give(Play iPlay, params int[] iItems)
        {
            iPlay.Do("gui DEBUG");
            foreach (int item in iItems)
            {
                Count(iPlay, "#2", UnityEngine.Object.FindObjectOfType<Menu_Debug>().itemValue, item);
                iPlay.Do("tap Get");
            }
            iPlay.Do("gui DEBUG");
        }

        /// <summary>Taps the row's Add or Sub until the menu shows the number.</summary>
        static void Count(Play iPlay, string iRow, TextMesh iValue, int iTarget)
        {
            while (int.Parse(iValue.text) < iTarget) iPlay.Do("tap Add" + iRow);
            while (int.Parse(iValue.text) > iTarget) iPlay.Do("tap Sub" + iRow);
        }

        /// <summary>Quits, starts the program again on the same save and continues the game.</summary>
        public RoomRun Continue()
        {
            Play.Restart().Do("wait 6", "tap btn_continue", "wait 3");
            return this;
        }

        public static bool Finished(int iGimmickID) { return Gimmicks.GetInstance().GetGimmick(iGimmickID).isFinish(); }

        /// <summary>Whether the object at the path (its first name an active object) is shown; false when it is gone.</summary>
        public static bool Shown(string iPath)
        {
            string[] parts = iPath.Split(new[] { '/' }, 2);
            GameObject first = GameObject.Find(parts[0]);
            if (first == null) return false;
            if (parts.Length == 1) return true;
            Transform found = first.transform.Find(parts[1]);
            return found != null && found.gameObject.activeInHierarchy;
        }

        /// <summary>The item bar, slot by slot ("" for an empty slot).</summary>
        public static string[] Bar()
        {
            Menu_ItemSlot bar = Menu_ItemSlot.getInstamce();
            return Enumerable.Range(1, bar.slotNum).Select(i => bar.getItemSlot(i).getItem()?.getStringID() ?? "").ToArray();
        }

        /// <summary>The photo frame in the open item window.</summary>
        public static DialogUI_PhotoFrame Photo() { return UnityEngine.Object.FindObjectOfType<DialogUI_PhotoFrame>(); }

        public static string View() { return ViewerManager.GetInstance().getFrontViewer().getCurrentView().getView().StringID; }

        /// <summary>The text shown under a locator (the first TextMesh below it).</summary>
        public static string Text(string iPath)
        {
            string[] parts = iPath.Split(new[] { '/' }, 2);
            Transform t = GameObject.Find(parts[0]).transform;
            if (parts.Length > 1) t = t.Find(parts[1]);
            return t.GetComponentsInChildren<TextMesh>().Select(m => m.text).FirstOrDefault();
        }

        public void Dispose() { Play.Dispose(); }
    }

}
