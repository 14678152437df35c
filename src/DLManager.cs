using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;

/// <summary>
/// Downloads the asset list of a platform and then each file in it into the local cache, and tells the
/// callback a Dictionary with "stats" and "time" (the seconds it expects are left).
/// The list (iUrl?platform=NAME) is {"version":"NAME","files":["a.png",...]}; the files lie beside the
/// list, under NAME-of-the-platform/ (http://host/assetdata/DownLoad.php -> http://host/assetdata/Android/a.png).
/// </summary>
public class DLManager : SingletonMonoBehaviour<DLManager> {

	// stats
	public const int SUCCESS		= 0;
	public const int ERROR			= 1;
	public const int NOW_SUCCESS	= 2;
	public const int START			= 3;

	// The name of the asset set before any download.
	public const string DEFAULT_ASSET_BUNDLE_VERSION = "AssetBundle_0";
	private const string CACHE_FOLDER = "AssetCache";

	private GameObject mCallbackObject;
	private string mCallbackMethod;
	private string mAssetBundleVersion = DEFAULT_ASSET_BUNDLE_VERSION;

	/// <summary>
	/// The version of the last asset set downloaded in full.
	/// </summary>
	public string AssetBundleVersion {
		get { return mAssetBundleVersion; }
	}

	/// <summary>
	/// The URL of a cached file, for WWW.
	/// </summary>
	public static string getFilePath( string iFileName ){
		return "file://" + Path.Combine( getCacheFolder(), iFileName );
	}

	private static string getCacheFolder(){
		return Path.Combine( Application.persistentDataPath, CACHE_FOLDER );
	}

	public void setCallback( GameObject iCallbackObject, string iCallbackMethod ){
		mCallbackObject = iCallbackObject;
		mCallbackMethod = iCallbackMethod;
	}

	public void downLoad( string iUrl, string iPlatform ){
		StartCoroutine( downLoadFiles( iUrl, iPlatform ) );
	}

	private IEnumerator downLoadFiles( string iUrl, string iPlatform ){
		System.Diagnostics.Stopwatch aWatch = System.Diagnostics.Stopwatch.StartNew();

		// リストを取得
		WWW aListWWW = new WWW( iUrl + "?platform=" + System.Uri.EscapeDataString( iPlatform ) );
		yield return aListWWW;
		if( !string.IsNullOrEmpty( aListWWW.error ) ){
			Debug.LogWarning( "asset list [ " + aListWWW.url + " ] is Err : " + aListWWW.error );
			callback( ERROR, 0 );
			yield break;
		}
		Dictionary<string, object> aList = Json.Deserialize( aListWWW.text ) as Dictionary<string, object>;
		List<object> aFiles = ( aList != null && aList.ContainsKey( "files" ) ) ? aList["files"] as List<object> : null;
		if( aFiles == null || !aList.ContainsKey( "version" ) || aList["version"] == null ){
			Debug.LogWarning( "asset list [ " + aListWWW.url + " ] is broken" );
			callback( ERROR, 0 );
			yield break;
		}
		Directory.CreateDirectory( getCacheFolder() );
		callback( START, leftTime( aWatch, 1, aFiles.Count ) );

		// ファイルを一つずつ取得してキャッシュに保存
		for( int i = 0; i < aFiles.Count; i++ ){
			string aFileName = aFiles[i] as string;
			// A name must be a plain file name, so nothing is written outside the cache.
			if( string.IsNullOrEmpty( aFileName ) || Path.GetFileName( aFileName ) != aFileName ){
				Debug.LogWarning( "asset list has a bad file name [ " + aFiles[i] + " ]" );
				callback( ERROR, 0 );
				yield break;
			}
			string aUrl = new System.Uri( new System.Uri( iUrl ), iPlatform + "/" + System.Uri.EscapeDataString( aFileName ) ).ToString();
			WWW aFileWWW = new WWW( aUrl );
			yield return aFileWWW;
			if( !string.IsNullOrEmpty( aFileWWW.error ) || !storeFile( aFileName, aFileWWW.bytes ) ){
				Debug.LogWarning( "asset [ " + aUrl + " ] is Err : " + aFileWWW.error );
				callback( ERROR, 0 );
				yield break;
			}
			callback( NOW_SUCCESS, leftTime( aWatch, i + 2, aFiles.Count - i - 1 ) );
		}

		mAssetBundleVersion = aList["version"].ToString();
		callback( SUCCESS, 0 );
	}

	private bool storeFile( string iFileName, byte[] iBytes ){
		try {
			File.WriteAllBytes( Path.Combine( getCacheFolder(), iFileName ), iBytes );
			return true;
		}
		catch( System.Exception e ){
			Debug.LogWarning( "asset [ " + iFileName + " ] is not stored : " + e.Message );
			return false;
		}
	}

	/// <summary>
	/// The seconds the iLeft requests still take, at the mean time of the iDone requests so far.
	/// </summary>
	private int leftTime( System.Diagnostics.Stopwatch iWatch, int iDone, int iLeft ){
		return (int)System.Math.Ceiling( iWatch.Elapsed.TotalSeconds / iDone * iLeft );
	}

	private void callback( int iStats, int iTime ){
		if( mCallbackObject == null ){
			return;
		}
		Dictionary<string, int> aData = new Dictionary<string, int>();
		aData.Add( "stats", iStats );
		aData.Add( "time", iTime );
		mCallbackObject.SendMessage( mCallbackMethod, aData, SendMessageOptions.DontRequireReceiver );
	}
}
