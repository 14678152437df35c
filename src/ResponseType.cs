using UnityEngine;

/// <summary>
/// UI反応キー
/// </summary>
public enum ResponseType
{
    /// <summary>
    /// なし
    /// </summary>
    NONE,

    /// <summary>
    /// 閉じるのみ
    /// </summary>
    CLOSE,

    /// <summary>
    /// 「はい」か「いいえ」
    /// </summary>
    YES_OR_NO,

    /// <summary>
    /// 「OK」のみ
    /// </summary>
    OK,
}
