using UnityEngine;

/// <summary>
/// 改行方法の指定用
/// </summary>
public enum LINE_CHANGE_TYPE
{
    /// <summary>
    /// 標準
    /// </summary>
    NONE = 0,

    /// <summary>
    /// 一文字毎に改行
    /// </summary>
    ONE_CHAR = 1,

    /// <summary>
    /// 単語毎に改行
    /// </summary>
    WORD = 2
};
