using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 0618

/// <summary>
/// Images.
/// DLで取得しているやつ全てをキャッシュてきなアレで保持しているクラス
/// </summary>
public class Images : SingletonMonoBehaviour<Images> {
    // ファイル名
    public string[] _fileNames;
    
    // プロパティ
    // 画像辞書
    private ImageDictionary mImageDictionary;
    // セットアップ完了したかのフラグ
    private bool mIsFinishSetup = false;

    ///////////////////////////////////////////
    // 画像取得
    ///////////////////////////////////////////
    public Sprite getSprite( string iFileName ){
        // A missing file name returns null. A file that failed to load was also stored as null, so
        // it returns null too.
        return ( mImageDictionary.ContainsKey( iFileName ) == false ) ? null : mImageDictionary[iFileName];
    }

    /// <summary>
    /// セットアップが完了しているか？
    /// </summary>
    /// <returns><c>true</c>, if set up was finished, <c>false</c> otherwise.</returns>
    public bool isFinishSetup(){
        // This is set only when setup was given a callback object; without one it stays false.
        return mIsFinishSetup;
    }
    
    /// <summary>
    /// イメージを追加
    /// </summary>
    /// <param name="iFileName">I file name.</param>
    /// <param name="iSprite">I sprite.</param>
    public void add( string iFileName, Sprite iSprite ){
        // 存在しなかった場合、
        if( mImageDictionary.ContainsKey( iFileName ) == true ){
            Debug.LogWarning( iFileName + " is already exist ..." );
            return;
        }
        // 登録してやる
        mImageDictionary.Add( iFileName, iSprite );
    }

    ///////////////////////////////////////////
    // 画像格納
    ///////////////////////////////////////////
    
    /// <summary>
    /// DLで取得してキャッシュに保存している画像情報を、
    /// 辞書に格納してやるメソッド
    /// </summary>
    /// <param name="iCallbackObject">I callback object.</param>
    /// <param name="iCallbackMethod">I callback method.</param>
    public void setup( GameObject iCallbackObject, string iCallbackMethod ){
        // The files are loaded one after another, in the order of _fileNames.
        StartCoroutine( setImage( iCallbackObject, iCallbackMethod ) );
    }
    
    /// <summary>
    /// Sets the image.
    /// </summary>
    /// <returns>The image.</returns>
    /// <param name="iCallbackObject">I callback object.</param>
    /// <param name="iCallbackMethod">I callback method.</param>
    private IEnumerator setImage( GameObject iCallbackObject, string iCallbackMethod ){
        
        // ファイル名を一つずつ取り出して読み込む
        foreach( string aFileName in _fileNames ){
            // 現在のファイル名で画像情報を取得する
            yield return StartCoroutine( loadAssets( aFileName ) );
        }
        
        // 受け取ったオブジェクトがあれば、
        if( iCallbackObject != null ){
            // フラグを移して、な！
            mIsFinishSetup = true;
            // Call the called.
            iCallbackObject.SendMessage( iCallbackMethod,
                                        SendMessageOptions.DontRequireReceiver );}
    }

    /// <summary>
    /// Loads the assets.
    /// </summary>
    /// <returns>The assets.</returns>
    /// <param name="iFileName">I file name.</param>
    private IEnumerator loadAssets( string iFileName ){
        
        // ファイル名からパスを取得する
        string aPath = DLManager.getFilePath( iFileName );
        Debug.Log( "asset bundle path = " + aPath );
        AssetBundle aAssetBundle = null;
        // The flag stays true unless the download finishes without an error.
        bool loadErroFlg = true;
        // DLしてキャッシュに保存していた画像を取得
        using( WWW www = WWW.LoadFromCacheOrDownload(aPath, 1) ) {
            yield return www;
            // エラーがなかった場合
            if( string.IsNullOrEmpty( www.error ) ){
                aAssetBundle = www.assetBundle;
                loadErroFlg = false;
            }
            else{
                Debug.LogWarning( "iFileName [ " + iFileName + "] is Err" );
            }
        }

        // 取得したテクスチャをreturnする。
        if( aAssetBundle != null ){ Debug.Log( aAssetBundle.mainAsset, this ); }
        // A bundle with no main asset is skipped and not added at all, which is unlike a failed
        // download.
        if( aAssetBundle != null && aAssetBundle.mainAsset == null ){
            Debug.LogWarning( "iFileName [ " + iFileName + "] is not found" );
            aAssetBundle.Unload(false);
            // 終わり
            yield break;
        }
        Sprite aSprite = null;
        if( loadErroFlg == false ){
            aSprite = (Sprite)aAssetBundle.mainAsset;
            aSprite.name = iFileName;
            // Unload(false) releases the bundle but keeps the sprite that was already loaded.
            aAssetBundle.Unload(false);
        }
        
        // 画像をアドする（nullだけどとりあえずおｋで残す）
        add( iFileName, aSprite );
    }
    
    /// <summary>
    /// INIT
    /// </summary>
    protected override void Initialize ()
    {
        // Creating the dictionary here resets the cache whenever the singleton is initialized.
        mImageDictionary = new ImageDictionary();
        mIsFinishSetup = false;
    }
    
    /// \
    /// 内部で使うだけのデータ型
    /// /
    [System.Serializable]
    private class ImageDictionary : Dictionary<string, Sprite>{}

}
