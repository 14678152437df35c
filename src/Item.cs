/*
 * Serializable item definition with its IDs, names, slot ID and use limit, plus progress state:
 * whether it is unlocked and how many times it was used. use enforces the unlock and limit rules,
 * save and load keep that progress under a per-item prefix, and the resource getters pass StringID
 * to the Items static helpers.
 */
using UnityEngine;

/// <summary>
/// Item.
/// </summary>
// Game内の情報を持つクラス
[System.Serializable]
public class Item : IIdentifiable<int>{
    
    // SAVE
    private const string SAVE_KEY = "ITEM";
    private const string PREFIX_FORMAT = "{0:000}";
    private const string KEY_UNLOCK = "unlock";  
    private const string KEY_USE_COUNT = "useCount";
    
    // 情報
    // ID
    public int ID;
    // 文字列ID
    public string StringID;
    // アイテムの名前
    public string Name;
    // アイテムのコメント
    public string Comment;
	// slotに画像をセットする際に使用する
	public int SlotID;
    // アイテムを使える回数
    public int MaxUseCount;

    // 進行情報
    [SerializeField]
    private bool mIsUnLock;
    // 使って何回目か
    [SerializeField]
    private int mUseCount;

    
    // ゲッター
    public int getID(){ return ID; }
    // 文字列ID
    public string getStringID(){ return StringID; }
    // 名前
    public string getName(){ return Name; }
	// slotをセットする際に使用する
    public int getSlotID(){ return SlotID; }
    // コメント
    public string getComment(){ return Comment; }
    
    // ロック
    public void setUnLock( bool iIs ){ mIsUnLock = iIs; }
    public bool isUnLock(){ return mIsUnLock; }
    
    // 使用
    // 現在使って何回目かを確認し、MAXの数を超えている場合は
    // 使用終了フラグを返す
    public bool isUseFinish(){ return mUseCount >= MaxUseCount; }

    // すでに使用しているかの取得（Loadした際に適用される物）
    public bool isUsed(){ return mUseCount > 0; }
    // セーブ、ロードした際に適用される物
    public void setUserCount(int iCount){ mUseCount = iCount; }
    public int getUserCount(){ return mUseCount; }

    /// <summary>
    /// Succeeds only when unlocked and under the limit; with MaxUseCount 1 the first call raises
    /// mUseCount from 0 to 1 and returns true, later calls return false, and MaxUseCount 0 makes
    /// the item never usable.
    /// </summary>
    public bool use(){
        
        // ロックがかかっていたら何もしない
        if( isUnLock() == false ){ 
            return false; 
        }
        // 使用回数を超えていたら何もしない
        if( isUseFinish() ){ 
            return false; 
        }
        
        // 使用回数をカウントアップ
        mUseCount++;
        return true;
    }
    
    ///////////////////////////////
    // ResourcePath
    ///////////////////////////////
	public T_TYPE GetResource<T_TYPE>() where T_TYPE : UnityEngine.Object {
		// Resources are found by StringID, not by the numeric ID.
		return Items.GetResource<T_TYPE>( StringID );
	}
	
	public T_TYPE GetIconResource<T_TYPE>() where T_TYPE : UnityEngine.Object {
		return Items.GetIconResource<T_TYPE>( StringID );
	}
	
	public T_TYPE GetWindowUIResource<T_TYPE>() where T_TYPE : UnityEngine.Object {
		return Items.GetWindowUIResource<T_TYPE>( StringID );
	}
    
    //////////////////////////////////////////////////////////////
    // SAVE / LOAD
    //////////////////////////////////////////////////////////////
    
    // ロード
    public void load( SaveData iSaveData ){
        // The prefix is ITEM_ plus the zero-padded ID, e.g. ID 12 gives ITEM_012; missing entries
        // load as locked with zero uses.
        string aPrefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, getID() );
        mIsUnLock = iSaveData.get( aPrefix, KEY_UNLOCK, false );
        mUseCount = iSaveData.get( aPrefix, KEY_USE_COUNT, 0 );
    }
    
    // セーブ
    public void save( SaveData iSaveData ){
        string aPrefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, getID() );
        // Writes the same two keys that load reads, so the two methods must stay in step.
        iSaveData.set( aPrefix, KEY_UNLOCK, isUnLock() );      
        iSaveData.set( aPrefix, KEY_USE_COUNT, mUseCount );      
    }
}
