/*
 * Serializable hint record with ID, title and text, plus a finished flag that Unity does not
 * serialize because it is private.
 */
using UnityEngine;

/// <summary>
/// Hint.
/// Hintの情報クラス
/// </summary>
[System.Serializable]
public class Hint : IIdentifiable<string> {
    // ID
    public string ID;
    // タイトル
    public string Title;
    // ヒント文
    public string Comment;
    
    // 完了判定フラグ
    private bool mIsFinish;
    
    public string getID(){ return ID; }
    
    public bool isFinish(){ return mIsFinish; }
    
    public void setFinish( bool iIs ){ mIsFinish = iIs; }
}
