using UnityEngine;

namespace Host
{
    /// <summary>Lays out the prefabs and assets that the game loads with Resources.Load; art is a blank placeholder.</summary>
    public static partial class Prefabs
    {
        public static Object Load(string iPath)
        {
            return UI(iPath) ?? Room(iPath);
        }
    }
}
