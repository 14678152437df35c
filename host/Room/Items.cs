using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>Hints.gimmickID: the progress hints' gimmicks, in the order of Data/Hints.xml (the last one, DoorKnob, never finishes).</summary>
        public static readonly int[] HINT_GIMMICK_IDS = { 2, 6, 29, 41, 46, 56, 21, 57, 58, 10 };

        const string ICONS = "Items/Icons/";
        const string WINDOW_UIS = "Items/WindowUIs/";

        /// <summary>Clues printed on an item's picture in the item window.</summary>
        static readonly Dictionary<string, string> sItemClues = new Dictionary<string, string>
        {
            ["CardKey01_Reverse"] = "312",
        };

        static Dictionary<string, string> sItemNames;

        /// <summary>The names of the items in Data/Items.xml by string ID.</summary>
        static Dictionary<string, string> ItemNames()
        {
            if (sItemNames != null) return sItemNames;
            var document = new XmlDocument();
            document.LoadXml(Build.Data("Items.xml").text);
            sItemNames = new Dictionary<string, string>();
            foreach (XmlNode element in document.GetElementsByTagName("Element")) sItemNames[element["StringID"].InnerText] = element["Name"].InnerText;
            return sItemNames;
        }

        /// <summary>Items/Icons/&lt;StringID&gt; and Items/WindowUIs/&lt;StringID&gt;: an item's icon in the bar and its picture in the item window.</summary>
        public static Object ItemPrefab(string iPath)
        {
            bool icon = iPath.StartsWith(ICONS);
            if (!icon && !iPath.StartsWith(WINDOW_UIS)) return null;
            string id = iPath.Substring(icon ? ICONS.Length : WINDOW_UIS.Length);
            if (!ItemNames().TryGetValue(id, out string name)) return null;

            // The icon has no collider, so taps reach the slot's Icon (or a cross box locator) under it.
            UI_ItemIcon item = Build.Obj<UI_ItemIcon>(id);
            item.gameObject.AddComponent<SpriteRenderer>();
            if (icon) return item.gameObject;

            Build.Text("Name", item.transform, -150, 120, name);
            if (sItemClues.TryGetValue(id, out string clue)) Build.Text("Clue", item.transform, -50, 0, clue);
            if (id.StartsWith("CardKey"))
            {
                // Menu_ItemWindow flips a card key tapped through the MenuButtonGroup on the picture's own object.
                item.gameObject.AddComponent<MenuButtonGroup>();
                Tappable(item.gameObject);
            }
            else if (id == "PhotoFrame")
            {
                DialogUI_PhotoFrame frame = item.gameObject.AddComponent<DialogUI_PhotoFrame>();
                frame.leftPhoto = Build.Text("LeftPhoto", item.transform, -100, 0, "2 5").gameObject;
                frame.rightPhoto = Build.Text("RightPhoto", item.transform, 50, 0, "8").gameObject;
                Tappable(item.gameObject);
            }
            return item.gameObject;
        }

        /// <summary>A tap target on an item's picture: a BR_Button and its collider.</summary>
        static void Tappable(GameObject iObject)
        {
            iObject.AddComponent<BoxCollider>().size = new Vector3(300, 200, 0.1f);
            iObject.AddComponent<BR_Button>();
        }
    }
}
