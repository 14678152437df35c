using UnityEngine;

namespace Host
{
    public static partial class Room
    {
        /// <summary>The assets the puzzles load by path (Gimmicks/..., FontNumbers/...).</summary>
        public static Object PuzzleAsset(string iPath)
        {
            return null;
        }
    }
}
