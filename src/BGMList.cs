using UnityEngine;


/// <summary>
/// ゲームで流すBGMリスト。
/// </summary>
public enum BGMList
{
    /// <summary>
    /// NONE means no music is playing.
    /// </summary>
    NONE,
    TITLE,
    MAIN,
}
