using UnityEngine;


public enum MenuState
{
    /// <summary>
    /// 搬入中
    /// </summary>
    BRING_IN,

    /// <summary>
    /// 待機
    /// </summary>
    BOOT,

    /// <summary>
    /// 持ち帰り中
    /// </summary>
    DISMISS
}
