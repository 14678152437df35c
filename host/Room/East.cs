using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>The east wall: the wooden box, the stopped clock, the safe and the way to the desk.</summary>
        static void East(ViewController iView)
        {
            Transform view = iView.transform;

            Gimmick_OpenClose_UseItem clock = Placed<Gimmick_OpenClose_UseItem>(16, "Clock", view, 120, 280, 120, 120);
            Sides(clock);
            Build.Text("Time", clock.openObject.transform, -40, 0, "2:05");
            clock.checkItemIDs = new[] { 6 };
            clock.And_Calculate = false;
            clock.useSE = SEList.SET_USB;
            clock.unUsedSE = SEList.NG;
            Gimmick_Model_CheckItem battery = Build.Obj<SpriteRenderer>("BatteryModel", view, 120, 190, -1).gameObject.AddComponent<Gimmick_Model_CheckItem>();
            battery.id = 19;
            battery.keyItemID = 6;

            Placed<Gimmick_WoodedBox>(17, "WoodBox", view, -140, 150, 160, 120);

            Gimmick_ChangeView desk = Placed<Gimmick_ChangeView>(11, "ToDesk", view, -120, -180, 200, 160);
            desk.changeViewName = "Desk";
            desk.subView = false;

            Gimmick_OpenClose_CheckGimmick safe = Placed<Gimmick_OpenClose_CheckGimmick>(13, "SafeDoor", view, 130, -200, 160, 160);
            Sides(safe, SEList.OPEN_DOOR);
            safe.checkGimmickID = 56;
            safe.lockSE = SEList.LOCKED_DOOR;
            Placed<Gimmick_GetItem>(14, "Item_PhotoParts_Left", safe.openObject.transform, -30, -20, 60, 60, -1).getItemID = 11;
            Placed<Gimmick_OpenSubView>(12, "SafeFront", view, 180, -100, 50, 50, -1).addViewStringID = "Safe";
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
