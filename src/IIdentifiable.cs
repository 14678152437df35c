using UnityEngine;

/// <summary>
/// idを持つオブジェクトかどうか。
/// </summary>
public interface IIdentifiable<T_TYPE>
{
    /// <summary>
    /// Used by IIdentifiableDictionary to key entries by ID.
    /// </summary>
    T_TYPE getID();
}
