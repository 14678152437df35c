/*
 * Lays out the north wall view: the shared lit and dark looks, a curtain hiding the screwdriver
 * pickup, a light switch, a vent that takes that item and moves to the Vent view, a sub view for
 * the door panel, and an exit door whose knob ends the game. Progress runs through gimmick IDs.
 * The door checks 58, the Entrance gimmick that the door panel's green lamp solves. The knob
 * inside the open door needs the ExitKey item before it loads the ENDING scene, which Scenes.Load
 * builds with EndingScene.
 */
using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>The north wall: the curtain with the screwdriver, the light switch, the vent, the door panel and the exit.</summary>
        static void North(ViewController iView)
        {
            Transform view = iView.transform;
            // The West wall builds the same four looks through Brightness, and then hangs its
            // glowing code on one of them.
            Brightness(view);

            // The window is made with Build.Obj rather than Puzzle.Tappable, so its gimmick ID 5
            // is set by hand; it shares its position with the curtain.
            Build.Obj<SpriteRenderer>("Window", view, -150, 250, 1).gameObject.AddComponent<Gimmick_OpenClose>().id = 5;
            Gimmick_TappedOpenClose curtain = Puzzle.Tappable<Gimmick_TappedOpenClose>("Curtain", view, -150, 250, 1, 160, 200);
            Puzzle.OpenClose(curtain, SEList.CURTAIN, SEList.CURTAIN);
            Puzzle.Tappable<Gimmick_GetItem>("Item_Driver", curtain.openObject.transform, 0, -50, 2, 60, 60, -1).getItemID = 1;

            Gimmick_LightButton light = Puzzle.Tappable<Gimmick_LightButton>("LightSwitch", view, 200, 200, 3, 60, 80);
            Puzzle.OpenClose(light, SEList.LIGHT_SWITCH, SEList.LIGHT_SWITCH);
            // These names can only be set after Puzzle.OpenClose has created the open and close
            // objects.
            light.openObject.name = "SwitchOn";
            light.closeObject.name = "SwitchOff";

            Puzzle.Tappable<Gimmick_PanelWall>("Wall", view, 150, 380, 4, 200, 60);

            Gimmick_OpenClose_UseItemAndMove vent = Puzzle.Tappable<Gimmick_OpenClose_UseItemAndMove>("Vent", view, -180, -300, 6, 120, 100);
            Puzzle.OpenClose(vent, SEList.NONE, SEList.NONE);
            // Item 1 is the one that Item_Driver gives behind the curtain; the Vent view's screws
            // check the same item.
            vent.checkItemIDs = new[] { 1 };
            vent.And_Calculate = false;
            vent.useSE = SEList.OPEN_BOLT;
            vent.unUsedSE = SEList.LOCKED_DOOR;
            vent.subView = false;
            vent.changeViewName = "Vent";
            vent.changeViewSE = SEList.DOOR_SLIDE;
            vent.transitionType = TransitionType.FADE_IN;
            // Once the vent is open, the hole inside its open object leads to the same Vent full
            // view, with the same fade and sound as the first opening.
            Gimmick_ChangeView hole = Puzzle.Tappable<Gimmick_ChangeView>("VentHole", vent.openObject.transform, 0, 0, 7, 100, 80, -1);
            hole.changeViewName = "Vent";
            hole.subView = false;
            hole.transitionType = TransitionType.FADE_IN;
            hole.changeViewSE = SEList.DOOR_SLIDE;

            Puzzle.Tappable<Gimmick_OpenSubView>("EntrancePanel", view, 180, -200, 8, 80, 120).addViewStringID = "Entrance";

            Gimmick_OpenClose_CheckGimmick door = Puzzle.Tappable<Gimmick_OpenClose_CheckGimmick>("ExitDoor", view, 0, -50, 9, 200, 360);
            Puzzle.OpenClose(door, SEList.NONE, SEList.NONE);
            door.checkGimmickID = 58;
            door.lockSE = SEList.LOCKED_DOOR;
            // The knob is parented to the open door's object, which the door only shows once
            // gimmick 58 is solved; its ID 10 is also the last entry of HINT_GIMMICK_IDS.
            Gimmick_ChangeScene_UseItem knob = Puzzle.Tappable<Gimmick_ChangeScene_UseItem>("DoorKnob", door.openObject.transform, 70, 0, 10, 40, 40, -1);
            knob.changeScene = Scene.ENDING;
            knob.keyItemStringID = "ExitKey";

            Hints(iView,
                new[] { "Is anything behind the curtain?", "The vent is screwed shut.", "The door panel wants a colour.", "The exit key opens the door." },
                new[] { "Open the curtain; a screwdriver is behind it.", "Select the screwdriver and tap the vent.", "Make a green panel (blue + yellow) on the door panel.", "Select the exit key and tap the door knob." },
                2, 6, 58);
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
