using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>Inside the vent: the screws that came out, the small key and a shape clue; no view hints (progress hints).</summary>
        static void Vent(ViewController iView)
        {
            Transform view = iView.transform;
            Gimmick_OpenClose_CheckItem screws = Build.Obj<Gimmick_OpenClose_CheckItem>("VentScrews", view, 0, 300);
            screws.id = 48;
            Puzzle.OpenClose(screws, SEList.NONE, SEList.NONE);
            screws.checkItemIDs = new[] { 1 };
            screws.And_Calculate = false;
            Puzzle.Tappable<Gimmick_GetItem>("Item_SmallKey", view, 0, 0, 49, 80, 80).getItemID = 2;
            Build.Text("ShapeClue", view, -60, -200, "● ▲ ■");
        }
    }
}
