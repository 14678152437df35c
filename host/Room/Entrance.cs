using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>
        /// The door panel, a sub view from the north wall: one colour switch that wants green (blue and yellow mixed
        /// on it); its button lights the lamp, which solves the entrance, closes the sub view and opens the exit.
        /// </summary>
        static void Entrance(ViewController iView)
        {
            Transform root = iView.transform;

            // 58 Entrance: no tap target; its switches report to it.
            Gimmick_Entrance entrance = Puzzle.Passive<Gimmick_Entrance>("Entrance", root, 0, 0, 58);

            PanelSwitch green = Build.Obj<PanelSwitch>("PanelSwitch_Green", entrance.transform, 0, 0);
            // The lamp keeps what PanelSwitch loads: its Switch does not switch itself off on waking.
            Switch lamp = Build.Obj<Switch>("Lamp", green.transform, 0, 300);
            lamp.startOFF = false;
            lamp.switch_On = Puzzle.Picture("LampOn", "lamp on", Color.green, lamp.transform, 0, 0, 0, false);
            lamp.switch_Off = Puzzle.Picture("LampOff", "lamp off", null, lamp.transform);
            green.lampSwitch = lamp;
            green.panelLocator = Build.Obj("PanelLocator", green.transform, 0, 100, -1).transform;
            green.correctColor = PanelColor.GREEN;
            green.gimmiickEntrance = entrance;
            green.inputSE = SEList.NUMBER_INPUT;
            BRMenuButton range = Build.Button<BRMenuButton>("TapPanelRange", green.transform, 0, 100, 200, 150);
            range.reactionType = BRMenuButton.ReactionType.TAP;
            PressedTapBehaviour button = Build.Button<PressedTapBehaviour>("Button", green.transform, 0, -150, 120, 80);
            button.reactionType = BRMenuButton.ReactionType.TAP;
            button.releaseObject = Puzzle.Picture("ButtonUp", "button", null, button.transform);
            button.pressedObject = Puzzle.Picture("ButtonDown", "pressed", null, button.transform);
            button._delayRelease = 0.1f;
            entrance.panelSwitchs = new[] { green };

            Hints(iView, new[] { "Blue and yellow make…" }, new[] { "Place blue, then yellow on it, then press the button." }, 58);
        }
    }
}
