/*
 * Holds the game's gimmick list, loaded as an XML singleton, with lookups by ID or name and
 * persistence of each gimmick's finished flag. Initialize builds the ID dictionary from List,
 * registers this object with SaveData under the GIMMICKS key and then asks SaveData to load that
 * key. save and load write and read one flag per gimmick, and OnDestroy drops the registration.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ゲーム内のギミック情報を保持するクラス
/// </summary>
public class Gimmicks : XMLSingleton<Gimmicks>,ISaveLoad{
    // gimmickのパス
    private const string RESOURCE_PATH_FORMAT = "Gimmicks/Gimmick_{0:000}";
    // iconのパス
    private const string RESOURCE_PATH_FORMAT_ICON = "GimmickIcons/Gimmick_{0:000}";
    
    // SAVE
    private const string SAVE_KEY = "GIMMICKS";
    private const string PREFIX_FORMAT = "{0:000}";
    private const string KEY_FINISHED = "finished";
    
    // 情報を保持
    public Gimmick[] List;
    
    // Iへのアクセス用辞書。
    private GimmickDictionary mGimmickDictionary;
            
    void ISaveLoad.save( SaveData iSaveData ){
        // 保存
        foreach( Gimmick aGimmick in GetGimmicks() ){
            // Each gimmick gets its own prefix with a three-digit zero-padded ID, e.g. ID 7 gives
            // GIMMICKS_007, under which the finished key is stored.
            string aPrefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, aGimmick.ID );
            iSaveData.set( aPrefix, KEY_FINISHED, aGimmick.isFinish() );
        }
    }
    
    void ISaveLoad.load( SaveData iSaveData ){
        // 読込み
        foreach( Gimmick aGimmick in GetGimmicks() ){
            string aPrefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, aGimmick.ID );
            // The current flag is the fallback, so a gimmick with no saved entry keeps whatever
            // state it already had.
            aGimmick.setFinish( iSaveData.get( aPrefix, KEY_FINISHED, aGimmick.isFinish() ) );
        }
    }
	
	/////////////////////////////////////////////////////////////////
	// GETTER / SETTER
	/////////////////////////////////////////////////////////////////

	public Gimmick[] GetGimmicks(){
		return List;
	}
	
	/// <summary>
	/// Gets the Gimmick with the specified ID.
	/// </summary>
	/// <returns>The gimmick.</returns>
	/// <param name="iID">Gimmick ID</param>
	public Gimmick GetGimmick( int iID ){
		// An unknown ID returns null instead of throwing.
		return mGimmickDictionary.ContainsKey( iID ) ? mGimmickDictionary[iID] : null;
	}
	
	/// <summary>
	/// Gets the Gimmick with the specified name.
	/// </summary>
	/// <returns>The gimmick.</returns>
	/// <param name="iName">Gimmick name</param>
	public Gimmick GetGimmick( string iName ){
		// Linear scan returning the first gimmick whose name matches exactly; iName must not be
		// null because Equals is called on it.
		foreach( var aGimmick in List ){
			if( iName.Equals( aGimmick.Name ) == true ){
				return aGimmick;	
			}
		}
		return null;
	}
	
    /////////////////////////////////////////////////////////////////
    // INIT
    /////////////////////////////////////////////////////////////////

    /// <summary>
    /// インスタンス化した際に、一度だけ読み込まれる。
    /// </summary>
    protected override void Initialize()
    {
        // Dictionayを生成
        mGimmickDictionary = new GimmickDictionary( List, 0 );
        
        // SAVEクラスに登録
        SaveData aSaveData = SaveData.GetInstance();
        aSaveData.addRegister( SAVE_KEY, this );
        
        //　ギミック情報を読み込む
        aSaveData.load(SAVE_KEY);
    }

	///_/_/_/_/_/_/_/
	/// 破棄時呼出し
	///_/_/_/_/_/_/_/
	void OnDestroy(){
        SaveData aSaveData = SaveData.GetInstance();
        // SaveData may already be gone during teardown, in which case there is nothing to
        // unregister.
        if( aSaveData == null ){ return; }
        
        aSaveData.removeRegister( SAVE_KEY );
    }

    ///_/_/_/_/_/_/_/_/_/
    /// 内部で使うだけのデータ型
    ///_/_/_/_/_/_/_/_/_/
    //Dictionay型
    [System.Serializable]
    private class GimmickDictionary : IIdentifiableDictionary<int,Gimmick>{
        public GimmickDictionary( Gimmick[] iList, int iInvalid ) : base( iList, iInvalid ){}
    }
}
