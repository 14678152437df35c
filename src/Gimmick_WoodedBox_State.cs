using UnityEngine;

/// <summary>
/// ギミック：木箱の状態。
/// </summary>
public enum Gimmick_WoodedBox_State
{
    /// <summary>
    /// The two states of the wooden box gimmick.
    /// </summary>
    OPEN,
    CLOSE,
}
