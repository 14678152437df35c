/*
 * Drives the engine one fixed frame at a time and acts out the player's typed commands as input.
 * Start resets the engine and the static Application, PlayerPrefs and Resources state, installs
 * the scene and prefab builders, and requests the first scene. Run splits each line into a verb
 * and an argument. Most commands set Input or Engine state, step a frame or two so the game sees a
 * press and a release, then wait SETTLE_TIME. Look reads that same state back as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Runs the frames and turns the player's commands into input: taps and flicks through Input's mouse and touches,
    /// dialog answers, OnGUI buttons, the back key and the app going to the background.
    /// </summary>
    public class Player
    {
        public const float FRAME_TIME = 1f / 30f;
        /// <summary>
        /// After most input the player waits 1.5 seconds, about 45 frames, so that whatever the
        /// input started can play out before the next command.
        /// </summary>
        const float SETTLE_TIME = 1.5f;
        const string HELP = "commands: tap NAME[#N] | flick left|right|down | wait SECONDS | yes | no | gui LABEL | back | pause | resume | look | quit";

        readonly string mSaveFolder;

        public Player(string iSaveFolder) { mSaveFolder = iSaveFolder; }

        /// <summary>A new run of the program: a fresh engine that reads the save again and loads the first scene.</summary>
        public void Start()
        {
            // Start can run again to begin a new run. The engine is reset before the Application
            // and PlayerPrefs state is set, and both builders are installed before the first scene
            // is requested.
            Engine.Reset();
            Application.persistentDataPath = mSaveFolder;
            Application.isQuitting = false;
            PlayerPrefs.Reload();
            UnityEngine.Resources.Clear();
            Engine.SceneBuilder = Scenes.Load;
            UnityEngine.Resources.Builder = Prefabs.Load;
            Application.LoadLevel(Scene.DALRIMEX_LOGO.ToString());
            Frames(1);
        }

        public void Frames(int iCount)
        {
            // The loop stops early once the program is quitting, even in the middle of a long
            // wait.
            for (int i = 0; i < iCount && !Application.isQuitting; i++) Engine.Frame(FRAME_TIME);
        }

        /// <summary>
        /// A zero or negative time rounds to zero or fewer frames, so no frame runs.
        /// </summary>
        public void Wait(float iSeconds) { Frames(Mathf.CeilToInt(iSeconds / FRAME_TIME)); }

        /// <summary>Runs one command; false once the program quits.</summary>
        public bool Run(string iLine)
        {
            string line = iLine.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return true;
            // For "tap Key#2" the verb is tap and the argument is Key#2. A verb on its own gets an
            // empty argument.
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "tap": Tap(arg); break;
                case "flick": Flick(arg); break;
                case "wait":
                    // A wait with no readable number falls to the default case and is reported as
                    // an unknown command.
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) goto default;
                    Wait(seconds);
                    break;
                case "yes": Answer(true); break;
                case "no": Answer(false); break;
                case "gui": Engine.PressedGuiButton = arg; Frames(1); Wait(SETTLE_TIME); break;
                case "back":
                    Input.Keys.Add(KeyCode.Escape); Frames(1); Input.Keys.Remove(KeyCode.Escape);
                    break;
                case "pause": Engine.SendToAll("OnApplicationPause", true); Frames(1); break;
                case "resume": Engine.SendToAll("OnApplicationPause", false); Wait(SETTLE_TIME); break;
                case "look": Console.Write(Look()); break;
                case "quit": Application.isQuitting = true; break;
                case "help": Console.WriteLine(HELP); break;
                default: Console.WriteLine("unknown command: " + line + "\n" + HELP); break;
            }
            // This is checked after every command, so a quit set during any of them also sends
            // OnApplicationQuit and saves the prefs. Returning false tells the caller to stop
            // reading.
            if (Application.isQuitting)
            {
                Engine.SendToAll("OnApplicationQuit", null);
                PlayerPrefs.Save();
                return false;
            }
            return true;
        }

        void Answer(bool iFirst)
        {
            if (!DialogManager.Instance.IsOpen) { Console.WriteLine("no dialog is open"); return; }
            DialogManager.Instance.Answer(iFirst);
            Wait(SETTLE_TIME);
        }

        /// <summary>The active objects with an enabled collider, in hierarchy order.</summary>
        static List<Collider> Colliders()
        {
            return UnityEngine.Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();
        }

        /// <summary>Presses and releases on the named object, as a finger does: a touch and the mouse it emulates.</summary>
        public bool Tap(string iName)
        {
            string name = iName;
            int nth = 1;
            int hash = iName.LastIndexOf('#');
            // A trailing #N picks the Nth object of that name, so Key#2 looks for Key and skips
            // one match. If N is not a number, TryParse leaves nth at 0, the whole text stays the
            // name, and Skip(-1) skips nothing. A leading # is never split off.
            if (hash > 0 && int.TryParse(iName.Substring(hash + 1), out nth)) name = iName.Substring(0, hash);
            Collider target = Colliders().Where(c => c.name == name).Skip(nth - 1).FirstOrDefault();
            if (target == null) { Console.WriteLine("nothing called " + iName + " to tap"); return false; }
            // The tap lands on the screen point of the collider's bounds centre, as seen by the
            // main camera.
            Vector3 point = Camera.main.WorldToScreenPoint(target.bounds.center);
            var position = new Vector2(point.x, point.y);
            // In the first frame the mouse goes down and the touch Begins. In the second the mouse
            // goes up and the touch Ends at the same point, and then the touch list is emptied.
            Input.mousePosition = new Vector3(point.x, point.y, 0);
            Input.MouseHeld = true;
            Input.Touches.Add(new Touch { fingerId = 0, phase = TouchPhase.Began, position = position });
            Frames(1);
            Input.MouseHeld = false;
            Input.Touches[0] = new Touch { fingerId = 0, phase = TouchPhase.Ended, position = position };
            Frames(1);
            Input.Touches.Clear();
            Wait(SETTLE_TIME);
            return true;
        }

        /// <summary>A quick touch swipe of 300 screen units from the middle of the screen.</summary>
        public void Flick(string iDirection)
        {
            // Up is accepted as well. Any other word gives a zero delta and is refused.
            var delta = iDirection == "left" ? new Vector2(-300, 0) : iDirection == "right" ? new Vector2(300, 0) : iDirection == "down" ? new Vector2(0, -300) : iDirection == "up" ? new Vector2(0, 300) : Vector2.zero;
            if (delta == Vector2.zero) { Console.WriteLine("flick left, right or down"); return; }
            var start = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Input.Touches.Add(new Touch { fingerId = 0, phase = TouchPhase.Began, position = start });
            Frames(1);
            // The swipe moves in three steps of 100 units. For right, the touch is Moved to +100
            // and then +200, and Ends at +300, each step with a deltaPosition of 100.
            for (int i = 1; i <= 3; i++)
            {
                Input.Touches[0] = new Touch { fingerId = 0, phase = i < 3 ? TouchPhase.Moved : TouchPhase.Ended, position = start + delta * (i / 3f), deltaPosition = delta / 3f };
                Frames(1);
            }
            Input.Touches.Clear();
            Wait(SETTLE_TIME);
        }

        /// <summary>The screen in a few lines: scene, front view and what can be tapped on it, item bar, open windows and dialog.</summary>
        public string Look()
        {
            var text = new StringBuilder();
            text.AppendLine("scene: " + Application.loadedLevelName);
            ViewerManager viewers = ViewerManager.GetInstance();
            ViewController front = viewers ? viewers.getFrontViewer().getCurrentView() : null;
            if (front) text.AppendLine("view: " + front.getView().StringID + (viewers.getFrontViewer() == viewers.getSubViewer() ? " (sub view)" : ""));
            var tappable = new List<string>();
            foreach (Collider c in Colliders())
            {
                Vector3 p = Camera.main.WorldToScreenPoint(c.bounds.center);
                // A collider counts as tappable only if a ray through its own centre hits it
                // first, so one hidden behind another is left out.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(p), out RaycastHit hit) && hit.collider == c) tappable.Add(c.name);
            }
            text.AppendLine("tap: " + string.Join(", ", tappable));
            Menu_ItemSlot bar = Menu_ItemSlot.getInstamce();
            if (bar)
            {
                var slots = new List<string>();
                // Slots are numbered from 1. An empty slot shows -, and the selected item gets a
                // leading *, as in *A | B | -.
                for (int i = 1; i <= bar.slotNum; i++)
                {
                    Item item = bar.getItemSlot(i) ? bar.getItemSlot(i).getItem() : null;
                    slots.Add(item == null ? "-" : (bar.isSelectedItem(item) ? "*" : "") + item.getStringID());
                }
                text.AppendLine("items: " + string.Join(" | ", slots));
            }
            foreach (UIWindow window in UnityEngine.Object.FindObjectsOfType(typeof(UIWindow)).Cast<UIWindow>())
            {
                string words = string.Join(" ", window.GetComponentsInChildren<TextMesh>().Select(t => t.text.Replace("\n", " ").Trim()).Where(t => t.Length > 0));
                Item item = window is ItemWindow w ? w.getDialogItem() : window is ItemTextWindow t ? t.getItemWindowItem() : null;
                text.AppendLine("window: " + window.GetType().Name + (item != null ? " [" + item.getStringID() + "]" : "") + (words.Length > 0 ? " " + words : ""));
            }
            if (DialogManager.Instance.IsOpen) text.AppendLine("dialog: " + DialogManager.Instance.Describe());
            return text.ToString();
        }
    }
}
