using UnityEngine;

public enum EndingState
{
    /// <summary>
    /// 開始前。
    /// </summary>
    BEGAN,

    WHITE_FADE_OUT,

    DOOR_OPEN,

    MAIN,
}
