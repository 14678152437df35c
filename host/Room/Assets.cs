using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>
        /// The assets the puzzles load by path: the wooden box's two pictures (the open one holding the piano card),
        /// the colour panels placed at the entrance, the TV's screens and channel numbers, and the safe's digits.
        /// Blank pictures, with a text where a clue must be read.
        /// </summary>
        public static UnityEngine.Object PuzzleAsset(string iPath)
        {
            switch (iPath)
            {
                case "Gimmicks/WoodBox_Close": return Puzzle.Picture("WoodBox_Close", "a closed wooden box");
                case "Gimmicks/WoodBox_Open":
                    {
                        GameObject box = Puzzle.Picture("WoodBox_Open", "an open wooden box");
                        Puzzle.GetItem("Item_CardPiano", box.transform, 0, 20, 18, 18);
                        return box;
                    }
                case "Gimmicks/TVScreen/TVScreen_1": return Puzzle.Picture("TVScreen_1", "1", Color.red);
                case "Gimmicks/TVScreen/TVScreen_6": return Puzzle.Picture("TVScreen_6", "6", Color.blue);
                case "Gimmicks/TVScreen/TVScreen_7": return Puzzle.Picture("TVScreen_7", "7", Color.yellow);
                case "Gimmicks/TVScreen/TVScreen_SandStorm": return Puzzle.Picture("TVScreen_SandStorm", "static");
            }
            const string PANELS = "Gimmicks/Panels/Panel_";
            if (iPath.StartsWith(PANELS))
            {
                string colour = iPath.Substring(PANELS.Length);
                if (Array.IndexOf(new[] { "Blue", "Yellow", "Green", "Red", "Orange", "Purple" }, colour) >= 0)
                    return Puzzle.Picture("Panel_" + colour, colour);
            }
            const string CHANNELS = "Gimmicks/TVScreen/Numbers/";
            if (iPath.StartsWith(CHANNELS) && int.TryParse(iPath.Substring(CHANNELS.Length), out int channel) && channel >= 1 && channel <= 12)
                return Puzzle.Picture(channel.ToString(), channel.ToString());
            const string DIGITS = "FontNumbers/Digital/";
            if (iPath.StartsWith(DIGITS) && int.TryParse(iPath.Substring(DIGITS.Length), out int digit) && digit >= 0 && digit <= 9 && iPath.Length == DIGITS.Length + 1)
                return Puzzle.Picture(digit.ToString(), digit.ToString());
            return null;
        }
    }

    /// <summary>Short ways to lay out the puzzles' objects, as the inspector would have set them.</summary>
    static class Puzzle
    {
        /// <summary>A blank picture with a text on it (a prefab root or a child).</summary>
        public static GameObject Picture(string iName, string iText, Color? iColor = null, Transform iParent = null, float iX = 0, float iY = 0, float iZ = 0, bool iActive = true)
        {
            GameObject go = Build.Obj(iName, iParent, iX, iY, iZ, iActive);
            go.AddComponent<SpriteRenderer>();
            if (iText != null)
            {
                TextMesh text = go.AddComponent<TextMesh>();
                text.text = iText;
                text.characterSize = 100f;
                if (iColor.HasValue) text.color = iColor.Value;
            }
            return go;
        }

        /// <summary>A gimmick with its own tap target (BR_Button and a collider on the gimmick's object).</summary>
        public static T Tappable<T>(string iName, Transform iParent, float iX, float iY, int iID, float iWidth = 100, float iHeight = 100, float iZ = 0) where T : GimmickController
        {
            GameObject go = Build.Button(iName, iParent, iX, iY, iWidth, iHeight, iZ);
            go.AddComponent<BR_Button>();
            T gimmick = go.AddComponent<T>();
            gimmick.id = iID;
            return gimmick;
        }

        /// <summary>A gimmick with no tap target of its own (its buttons are children, or it only reacts to others).</summary>
        public static T Passive<T>(string iName, Transform iParent, float iX, float iY, int iID, float iZ = 0) where T : GimmickController
        {
            T gimmick = Build.Obj<T>(iName, iParent, iX, iY, iZ);
            gimmick.gameObject.AddComponent<SpriteRenderer>();
            gimmick.id = iID;
            return gimmick;
        }

        /// <summary>A plain tap target whose group is its nearest ancestor (BR_Button).</summary>
        public static GameObject Key(string iName, Transform iParent, float iX, float iY, float iWidth = 60, float iHeight = 60, string iText = null)
        {
            GameObject go = Build.Button(iName, iParent, iX, iY, iWidth, iHeight);
            go.AddComponent<BR_Button>();
            if (iText != null) AddText(go, iText);
            return go;
        }

        public static TextMesh AddText(GameObject iObject, string iText)
        {
            TextMesh text = iObject.AddComponent<TextMesh>();
            text.text = iText;
            text.characterSize = 100f;
            return text;
        }

        /// <summary>The open and closed pictures of an open/close gimmick: children &lt;Name&gt;Open and &lt;Name&gt;Closed.</summary>
        public static Transform OpenClose(Gimmick_OpenClose iGimmick, SEList iOpenSE, SEList iCloseSE, string iOpenText = null, string iClosedText = null)
        {
            iGimmick.openObject = Picture(iGimmick.name + "Open", iOpenText, null, iGimmick.transform);
            iGimmick.closeObject = Picture(iGimmick.name + "Closed", iClosedText, null, iGimmick.transform);
            iGimmick.openSE = iOpenSE;
            iGimmick.closeSE = iCloseSE;
            return iGimmick.openObject.transform;
        }

        /// <summary>An item lying in the room: tapped, it goes to the bar (Gimmick_GetItem), a little in front of what holds it.</summary>
        public static Gimmick_GetItem GetItem(string iName, Transform iParent, float iX, float iY, int iID, int iItemID)
        {
            Gimmick_GetItem item = Tappable<Gimmick_GetItem>(iName, iParent, iX, iY, iID, 60, 60, -1);
            item.getItemID = iItemID;
            return item;
        }

        /// <summary>A PanelObject on the object: children &lt;prefix&gt;0.. showing the given faces, one at a time.</summary>
        public static PanelObject Panels(GameObject iObject, string iPrefix, string[] iFaces, int iStart)
        {
            PanelObject panel = iObject.AddComponent<PanelObject>();
            panel.List = new GameObject[iFaces.Length];
            for (int i = 0; i < iFaces.Length; i++) panel.List[i] = Picture(iPrefix + i, iFaces[i], null, iObject.transform);
            panel._InitIndex = iStart;
            return panel;
        }

        public static readonly string[] DIGITS = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        /// <summary>Unity's data defaults: a public string the inspector left unset is "", an array is empty.</summary>
        public static void Defaults(Component iRoot)
        {
            foreach (MonoBehaviour b in iRoot.GetComponentsInChildren<MonoBehaviour>(true))
                foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(b) != null) continue;
                    if (f.FieldType == typeof(string)) f.SetValue(b, "");
                    else if (f.FieldType.IsArray) f.SetValue(b, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
        }
    }
}
