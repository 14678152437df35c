using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>Items/Icons/&lt;StringID&gt; and Items/WindowUIs/&lt;StringID&gt;: an item's icon in the bar and its picture in the item window.</summary>
        public static Object ItemPrefab(string iPath)
        {
            return null;
        }

    }
}
