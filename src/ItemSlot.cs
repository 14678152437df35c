/*
 * Bottom-screen slot that shows at most one item as an icon instantiated under iconLocator; the
 * slot counts as filled exactly while that icon exists. setItem unlocks the item and builds its
 * icon, and removeItem records a use of the held item before destroying the icon and hiding
 * usedBlind.
 */
using UnityEngine;

/// <summary>
/// Item slot.
/// 画面下部に表示するアイテムスロットのクラス
/// </summary>
public class ItemSlot : MonoBehaviour, IIdentifiable<int> {
    // スロットごとのIDを指定してください
    private int mID;

    public int getID(){ return mID; }
    public void setID( int iID ){ mID = iID; }

    // アイテム反映位置
    public Transform iconLocator;
    // 使用済みのNに掛ける黒い四角
    public SpriteRenderer usedBlind;
    
    // ここにアイテムIDIが入いってたら、アイテムが入っているぜ〜な動きをしてくれるぜ
    private UI_ItemIcon mIcon;
    

    /// <summary>
    /// ここにアイテムがあったら返すよ？
    /// </summary>
    /// <returns>The item.</returns>
    public Item getItem(){  return mIcon != null ? mIcon.GetItem() : null; }
    /// <summary>
    /// このスロットにアイテムを突っ込む。（アイテムIDを渡せばアイテムを構築するよ？）
    /// </summary>
    public bool setItem( string iItemID ){
        // An unknown ID reaches the null check in the full overload and returns false.
        return setItem( Items.GetInstance().GetItem( iItemID ) );
    }
    
    public bool setItem( Item iItem ){
        return setItem( iItem, false );
    }
    
    /// <summary>
    /// このスロットにアイテムを突っ込む。
    /// </summary>
    public bool setItem( Item iItem, bool iForce ){
        
        // もし、既にアイテムが入っていたら、何もしない
        if( iForce == false && getItem() != null ){ 
            // Without iForce an occupied slot is left as is; with it, the old icon is replaced.
            Debug.Log( "this slot is using" );
            return false; 
        }
        
        // アイテムデータが無かった場合、何もしない
        if( iItem == null ){ 
            Debug.Log( "this itemID is not faound" );
            return false; 
        }

        // ロックを解除する
        iItem.setUnLock( true );

        // アイテム画像オブジェクトを生成する。(上書きするときは前の画像を消す)
        if( mIcon != null ){ Destroy( mIcon.gameObject ); }
        // The item is unlocked before its icon is built, so a later use call on it can pass the
        // unlock check.
        setItemIcon( iItem );

        // true
        return true;
    }
    
    /// <summary>
    /// Removes the item.
    /// </summary>
    public void removeItem(){
        // 何回使われた？
        Item aItem = getItem();
        // The result of use is ignored, so a locked or exhausted item is still cleared from the
        // slot.
        if( aItem != null ){
        	// 使用回数を増やす
        	aItem.use();}
	
        // インスタンスを削除する
        if( mIcon != null ){ Destroy( mIcon.gameObject ); }
        mIcon = null;
            
        // 秘黒い矩形も隠す
        usedBlind.gameObject.SetActive( false );
    }

    ///////////////////////////////
    // Method
    ///////////////////////////////
    
    /// <summary>
    /// アイテムIDから、Itemを構築して、入れ物を作成する
    /// </summary>
    /// <param name="iItem">I item.</param>
    private void setItemIcon( Item iItem ){
        UI_ItemIcon aResource = iItem.GetIconResource<UI_ItemIcon>();
        mIcon = (UI_ItemIcon)Instantiate( aResource );
        mIcon.transform.parent = iconLocator;
        // Vector3.back places the icon at z = -1 relative to the locator.
        mIcon.transform.localPosition = Vector3.back;
        mIcon.SetItem( iItem );
        
        // 使ったリソースを解放
        aResource = null;
        Resources.UnloadAsset( aResource );
    }

    // 初期化
    private void Awake (){
        // 黒トーンを非表示に
        usedBlind.gameObject.SetActive( false );
    }

}
