using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        static void Closet(ViewController iView)
        {
        }
    }
}
