/*
 * Keeps a registry of gimmick controllers keyed by their IDs and checks whether the item shown in
 * the menu's item slot is a given key item. Controllers join and leave through the register
 * methods, and updateActiveGimmickControllers passes a finished gimmick to every registered
 * controller. Initialize must run first, since it creates the registry and fetches the Items
 * singleton used by the key-item lookups.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gimmick manager.
/// 何かのフラグがonになると起動するギミックを管理するクラス
/// </summary>
public class GimmickManager : SingletonMonoBehaviour<GimmickManager> {

    // 状態管理を行うギミック
    private GimmickControllerDictionay mGimmickControllers;
    // アイテムスロット
    private Menu_ItemSlot mMenu_ItemSlot;
    // アイテムリスト
    private Items mItems;
    // ギミック
    private Gimmick mGimmicks;
    
    /// <summary>
    /// モニター中の道具（ItemSlot）が、キーアイテムであるかを判定し
    /// 責任もって、使用してくれるメソッド
    /// </summary>
    /// <returns><c>true</c>, if selected key item was ised, <c>false</c> otherwise.</returns>
    /// <param name="iKeyItemStringID">I key item string I.</param>
    /// <param name="iIsKeyItemDelete">道具（ItemSlot）に表示されているアイテムを消すか？</param>
    public bool isSelectedKeyItem( string iKeyItemStringID, bool iIsKeyItemDelete ){
        // Resolves the string ID through Items and hands off to the Item overload, so the matching
        // and consuming rules live in one place.
        return isSelectedKeyItem( mItems.GetItem( iKeyItemStringID ),iIsKeyItemDelete );
    }
    
    public bool isSelectedKeyItem( int iKeyItemID, bool iIsKeyItemDelete ){
        return isSelectedKeyItem( mItems.GetItem( iKeyItemID ),iIsKeyItemDelete );
    }
    
    /// <summary>
    /// Returns false when the slot shows another item, true without consuming it when deletion is
    /// not requested, and otherwise whatever useSelectItem reports.
    /// </summary>
    public bool isSelectedKeyItem( Item iKeyItem, bool iIsKeyItemDelete ){
        
        // ゲーム内での現在使っているアイテムが、引数と同じかを判定
        if( !isMenuItemSlotSelectedItem( iKeyItem ) ){ return false; }
        // Reaching this point means the check above has already filled mMenu_ItemSlot, so the use
        // call below can rely on it.
        if( !iIsKeyItemDelete ){ return true; }
        
        // 使うか使わないかはここで使用する。
        // 1.アイテム進行度を増やす
        // 2.ItemSlotを消す
        bool isUseComplete = mMenu_ItemSlot.useSelectItem();
        
        return isUseComplete;
    }
    
    /// <summary>
    /// モニター中の道具が、「アイテム名」と同じかを判定
    /// </summary>
    /// <returns>The item slot selected item.</returns>
    /// <param name="iItem">The item.</param>
    private bool isMenuItemSlotSelectedItem( Item iItem ){
        // The slot reference is fetched on first use and cached for all later checks.
        if( mMenu_ItemSlot == null ){
            mMenu_ItemSlot = Menu_ItemSlot.getInstamce();}
        return mMenu_ItemSlot.isSelectedItem( iItem );
    }
    
    /// <summary>
    /// 登録されているGimmickControllerを取得する。
    /// </summary>
    /// <returns>The gimmick controller.</returns>
    public GimmickController getGimmickController( int iID ){
        return mGimmickControllers.Get( iID );
    }
    
    /// <summary>
    /// Iに、GimmickBehaviourの引数を設定してください。
    /// </summary>
    /// <param name="iGimmickController">The gimmick controller.</param>
    public void addRegister( GimmickController iGimmickController ){
        
        int aKey = iGimmickController.getID();
        // A duplicate ID is only logged, so the first controller registered under an ID stays
        // until it is removed.
        if( mGimmickControllers.ContainsKey( iGimmickController.getID() ) ){
            Debug.Log("Add Resigiter Key[" + aKey + "] is already exists.");
            return;
        }
        mGimmickControllers.Add( aKey, iGimmickController );
    }
    
    public void removeRegister( GimmickController iGimmickController ){
        removeRegister( iGimmickController.getID() );
    }
    
    public void removeRegister( int iKey ){
        // An unknown key only logs a message, so removing the same controller twice does nothing
        // more.
        if( mGimmickControllers.ContainsKey( iKey ) ==false ){
            Debug.Log("Remove Register Key[" + iKey + "] is not found.");
            return;
        }
        mGimmickControllers.Remove( iKey );
    }
    
    /// <summary>
    /// 登録されているGimmickControllerを進化させる
    /// </summary>
    /// <param name="iFinishedGimmick">I finished gimmick.</param>
    public void updateActiveGimmickControllers( Gimmick iFinishedGimmick ){
        
        // ループ中に削除した場合に破綻しないように、いったん現在の配列をコピー
        GimmickController[] aGimmickContrllers = new GimmickController[mGimmickControllers.Count];
        mGimmickControllers.Values.CopyTo( aGimmickContrllers, 0);
        
        // Controllers are notified from the end of the snapshot back to the start; ones registered
        // during the loop are not notified this round, while ones removed during it still are.
        for( int i = aGimmickContrllers.Length - 1; i >= 0; i-- ){ 
            aGimmickContrllers[ i ].onOtherGimmickUpdate( iFinishedGimmick );
        }
    }
    
    /// <summary>
    /// INIT
    /// </summary>
    protected override void Initialize ()
    {
        mGimmickControllers = new GimmickControllerDictionay( null, 0 );
        mItems = Items.GetInstance();
    }
    
    /// \
    /// 内部で使うだけのデータ型
    /// /
    ///Dictionay型
    [System.Serializable]
    private class GimmickControllerDictionay : IIdentifiableDictionary<int, GimmickController>{
        public GimmickControllerDictionay( GimmickController iGimmickController, int iInvalID ) : base( iGimmickController, iInvalID ){}
    }
}
