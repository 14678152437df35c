using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void MainScene() { }
    }

    public static partial class Prefabs
    {
        static Object Room(string iPath)
        {
            if (iPath.StartsWith("Views/View_")) return Host.Room.View(iPath.Substring("Views/View_".Length));
            return MainUI(iPath) ?? Host.Room.ItemPrefab(iPath) ?? Host.Room.PuzzleAsset(iPath);
        }

        static Object MainUI(string iPath)
        {
            return null;
        }
    }
}
