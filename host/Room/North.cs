using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>The north wall: the curtain with the screwdriver, the light switch, the vent, the door panel and the exit.</summary>
        static void North(ViewController iView)
        {
            Transform view = iView.transform;
            Brightness(view);

            Build.Obj<SpriteRenderer>("Window", view, -150, 250, 1).gameObject.AddComponent<Gimmick_OpenClose>().id = 5;
            Gimmick_TappedOpenClose curtain = Placed<Gimmick_TappedOpenClose>(1, "Curtain", view, -150, 250, 160, 200);
            Sides(curtain, SEList.CURTAIN);
            Placed<Gimmick_GetItem>(2, "Item_Driver", curtain.openObject.transform, 0, -50, 60, 60, -1).getItemID = 1;

            Gimmick_LightButton light = Placed<Gimmick_LightButton>(3, "LightSwitch", view, 200, 200, 60, 80);
            Sides(light, SEList.LIGHT_SWITCH);
            light.openObject.name = "SwitchOn";
            light.closeObject.name = "SwitchOff";

            Placed<Gimmick_PanelWall>(4, "Wall", view, 150, 380, 200, 60);

            Gimmick_OpenClose_UseItemAndMove vent = Placed<Gimmick_OpenClose_UseItemAndMove>(6, "Vent", view, -180, -300, 120, 100);
            Sides(vent);
            vent.checkItemIDs = new[] { 1 };
            vent.And_Calculate = false;
            vent.useSE = SEList.OPEN_BOLT;
            vent.unUsedSE = SEList.LOCKED_DOOR;
            vent.subView = false;
            vent.changeViewName = "Vent";
            vent.changeViewSE = SEList.DOOR_SLIDE;
            vent.transitionType = TransitionType.FADE_IN;
            Gimmick_ChangeView hole = Placed<Gimmick_ChangeView>(7, "VentHole", vent.openObject.transform, 0, 0, 100, 80, -1);
            hole.changeViewName = "Vent";
            hole.subView = false;
            hole.changeViewSE = SEList.DOOR_SLIDE;

            Placed<Gimmick_OpenSubView>(8, "EntrancePanel", view, 180, -200, 80, 120).addViewStringID = "Entrance";

            Gimmick_OpenClose_CheckGimmick door = Placed<Gimmick_OpenClose_CheckGimmick>(9, "ExitDoor", view, 0, -50, 200, 360);
            Sides(door);
            door.checkGimmickID = 58;
            door.lockSE = SEList.LOCKED_DOOR;
            Gimmick_ChangeScene_UseItem knob = Placed<Gimmick_ChangeScene_UseItem>(10, "DoorKnob", door.openObject.transform, 70, 0, 40, 40, -1);
            knob.changeScene = Scene.ENDING;
            knob.keyItemStringID = "ExitKey";

            Hints(iView,
                new[] { "Is anything behind the curtain?", "The vent is screwed shut.", "The door panel wants a colour.", "The exit key opens the door." },
                new[] { "Open the curtain; a screwdriver is behind it.", "Select the screwdriver and tap the vent.", "Make a green panel (blue + yellow) on the door panel.", "Select the exit key and tap the door knob." },
                2, 6, 58);
        }

        /// <summary>A gimmick that is tapped: the controller, its BR_Button and a collider of the given size.</summary>
        static T Placed<T>(int iID, string iName, Transform iParent, float iX, float iY, float iWidth, float iHeight, float iZ = 0) where T : GimmickController
        {
            T gimmick = Build.Button<T>(iName, iParent, iX, iY, iWidth, iHeight, iZ);
            gimmick.gameObject.AddComponent<BR_Button>();
            gimmick.id = iID;
            return gimmick;
        }

        /// <summary>The open and closed looks of an open/close gimmick: children &lt;Name&gt;Open and &lt;Name&gt;Closed.</summary>
        static void Sides(Gimmick_OpenClose iGimmick, SEList iSE = SEList.NONE)
        {
            iGimmick.openObject = Build.Obj<SpriteRenderer>(iGimmick.name + "Open", iGimmick.transform).gameObject;
            iGimmick.closeObject = Build.Obj<SpriteRenderer>(iGimmick.name + "Closed", iGimmick.transform).gameObject;
            iGimmick.openSE = iSE;
            iGimmick.closeSE = iSE;
        }

        /// <summary>A wall's four looks for the light and the curtain (ViewBrightness "Brightness", behind the gimmicks).</summary>
        static ViewBrightness Brightness(Transform iView)
        {
            ViewBrightness brightness = Build.Obj<ViewBrightness>("Brightness", iView, 0, 0, 5);
            brightness.lightOFF_CurtainOFF = Build.Obj<SpriteRenderer>("Dark", brightness.transform).gameObject;
            brightness.lightOFF_CurtainON = Build.Obj<SpriteRenderer>("DarkCurtain", brightness.transform).gameObject;
            brightness.lightON_CurtainOFF = Build.Obj<SpriteRenderer>("Lit", brightness.transform).gameObject;
            brightness.lightON_CurtainON = Build.Obj<SpriteRenderer>("LitCurtain", brightness.transform).gameObject;
            return brightness;
        }
    }
}
