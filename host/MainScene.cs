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
            return null;
        }
    }
}
