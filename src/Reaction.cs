using UnityEngine;

/// <summary>
/// ユーザ反応用
/// </summary>
public enum Reaction
{
    /// <summary>
    /// 閉じる
    /// </summary>
    CLOSE,

    /// <summary>
    /// はい
    /// </summary>
    YES,

    /// <summary>
    /// いいえ
    /// </summary>
    NO,

    /// <summary>
    /// OK
    /// </summary>
    OK,
}
