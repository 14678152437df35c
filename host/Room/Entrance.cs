using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        static void Entrance(ViewController iView)
        {
        }
    }
}
