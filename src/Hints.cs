using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Game内のヒント情報を取得するクラス
/// </summary>
[System.Serializable]
public class Hints : XMLSingleton<Hints>,ISaveLoad{
    
    public enum HintMode{
        EASY, NORMAL,
    };
    
    // SAVE
    private const string SAVE_KEY = "HINTS";
    private const string PREFIX_FORMAT = "{0:000}";
    
    // ヒント一覧
    public Hint[] List;
    
    // ゲーム進行度ヒント用(ViewControllerに何か要素が無くてアクセスが効かない場合に使う進行度ヒントのID指定用。)
    public int[] gimmickID;
    
    // ゲーム進行度ヒント用
    public GimmickController[] checkGimmickController;
    
    // ヒント保持辞書
    private HintDictionary mHintDictionary;
    
    /// <summary>
    /// save the specified iSaveData.
    /// 使わないので実装しない
    /// </summary>
    /// <param name="iSaveData">I save data.</param>
    void ISaveLoad.save( SaveData iSaveData ){
    }
    
    /// <summary>
    /// load the specified iSaveData.
    /// 使わないので実装しない
    /// </summary>
    /// <param name="iSaveData">I save data.</param>
    void ISaveLoad.load( SaveData iSaveData ){
    }
	
	
	/// <summary>
	/// Gets the hints.
	/// </summary>
	/// <returns>The hints.</returns>
	public Hint[] GetHints(){
		return List;
	}
	
	/// <summary>
	/// Gets the hint.
	/// </summary>
	/// <returns>The hint.</returns>
	/// <param name="iID">The identifier.</param>
	public Hint GetHint( string iID ){
		return mHintDictionary.ContainsKey( iID ) == false ? null : mHintDictionary[iID];
	}
    
    /// <summary>
    /// Gets the hint.
    /// 今見ている画面にヒントがあれば最優先で返す。
    /// そうでなければ、ゲーム進行度を見て、まだクリアしていないギミックのヒントを返す。
    /// </summary>
    /// <returns>The hint.</returns>
    public Hint GetHint(){
		
		Hint aHint = null;

		// 最初にオプションの現在のヒントモードを取得
		HintMode aHintMode = Settings.GetInstance().hintMode;
        // 今見ている画面を取得
        Viewer aViewer = ViewerManager.GetInstance().getFrontViewer();
        ViewController aViewController = aViewer.getCurrentView();
        
		// 今見ている画面にヒントが登録されているか
        string aComment = aViewController.getHint( aHintMode );
		// A hint set on the current screen comes before any hint based on game progress.
		if( aComment != null ){
			aHint = new Hint();
			// The screen's name is used as the ID, so this Hint is built on each call and is never
			// in List.
			aHint.ID = aViewController.name;
			aHint.Comment = aComment;
			aHint.setFinish( false );	// ギミック進行度判定用の情報の為、固定値でおｋ
			return aHint;
		}
        
		// 今見ている画面にヒントが登録されていない場合
		// ゲーム進行度からヒントを持ってくる
		for( int i = 0; i < gimmickID.Length; i++ ){
			// ギミック情報を取得
			Gimmick aGimmick = Gimmicks.GetInstance().GetGimmick( gimmickID[i] );
			// A gimmickID with no gimmick stops the search here and returns null, even if later
			// entries would match.
			if( aGimmick == null ){ break; }
			// 未クリアのギミックをとってくる
			if( aGimmick.isFinish() == false ){
				// List is indexed in step with gimmickID, so List must have at least as many
				// entries as gimmickID, or this throws.
				aHint = List[i];
				break;}
		}
		
        return aHint;
    }	
    
    /// <summary>
    /// INIT
    /// </summary>
    protected override void Initialize()
    {
        // Dictionayを生成
        mHintDictionary = new HintDictionary( List, string.Empty );
        
        // SAVEクラスに登録
        SaveData aSaveData = SaveData.GetInstance();
        aSaveData.addRegister( SAVE_KEY, this );
        
        //　ヒント情報を読み込む
        aSaveData.load(SAVE_KEY);
    }
    
    /// <summary>
    /// Raises the destroy event.
    /// 存在しなくなった時に呼び出されるんやで
    /// </summary>
    void OnDestroy(){
        SaveData aSaveData = SaveData.GetInstance();
        if( aSaveData == null ){ return; }
        
        aSaveData.removeRegister( SAVE_KEY );
    }
    
    
    //Dictionay型
    [System.Serializable]
    private class HintDictionary : IIdentifiableDictionary<string,Hint>{
        public HintDictionary( Hint[] iList, string iInvalid ) : base( iList, iInvalid ){}
    }
}
