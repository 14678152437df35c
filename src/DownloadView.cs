/*
 * Drives a download screen. startDownload shows the view, registers callbackDownLoad with the
 * shared DLManager, and starts a coroutine that waits one second before it begins the download.
 * DLManager reports back with a dictionary whose "stats" entry picks the branch. Each branch sets
 * the status text and forwards progress to _Progress by SendMessage, and success or error is also
 * passed on to _CallBackObj.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class DownloadView : MonoBehaviour
{
	private const string JSON_URL = "http://assets.example/assetdata/DownLoad.php";

	public const string FILE_PLATFORM_ANDROID	= "Android";
	public const string FILE_PLATFORM_IOS 		= "iOS";

	public TextMesh _LoadingText;
	public TextMesh _LoadingRateText;
	public GameObject _Progress;
	public GameObject _CallBackObj;

	private DLManager mDLManager;
	private int downloadCount;


	public void startDownload()
	{
		//一度FLASEのため、表示
		this.gameObject.SetActive (true);

		downloadCount =  0;
		//ダウンロード処理へ
		mDLManager = DLManager.GetInstance();
		// The callback is given as this object plus a method-name string, which must match
		// callbackDownLoad below.
		mDLManager.setCallback (this.gameObject, "callbackDownLoad");
		this.StartCoroutine (downloadResouces ());
	}

	public void downloadEnd()
	{
		if (_CallBackObj) {
			_CallBackObj.SendMessage ("FinishDownloading");
		}
	}

	/*ダウンロード実行*/
	private IEnumerator downloadResouces()
	{
		yield return new WaitForSeconds (1f);
		// The platform argument is fixed to the Android constant here.
		mDLManager.downLoad (JSON_URL, FILE_PLATFORM_ANDROID);
	}

	/* callbackダウンロードのステイタス */
	/* SUCCESS	= 0 正常 */
	/* ERROR	= 1 エラー */
	/* NOW_SUCCESS	= 2 正常途中 */
	/* START	= 3 スタート */
	private void callbackDownLoad(Dictionary<string, int> data)
	{
		// SUCCESS and ERROR read only "stats"; START and NOW_SUCCESS also read "time", the value
		// handed to Progress.SetTime.
		if (data ["stats"] == DLManager.SUCCESS)
		{
			Debug.Log ("STATS.SUCCESS");
			_LoadingText.text = "Download Success";
			_Progress.SendMessage ("FinishDownloading");

			this.downloadEnd ();
		}
		else if (data ["stats"] == DLManager.NOW_SUCCESS)
		{
			Debug.Log("STATS.NOW_SUCCESS =="+data ["time"]);
			_LoadingText.text = "ゲームデータをダウンロードしています。";
			_Progress.SendMessage ("SetTime",data ["time"]);
		}
		else if (data ["stats"] == DLManager.START)
		{
			Debug.Log("STATS.START  =="+data ["time"]);
			_LoadingText.text = "ゲームデータをダウンロード";
			_Progress.SendMessage ("StartDownloading");
			_Progress.SendMessage ("SetTime",data ["time"]);
		}
		else if (data ["stats"] == DLManager.ERROR)
		{
			Debug.Log ("STATS.ERROR");
			_LoadingText.text = "エラー：再起動してください";
			if (_CallBackObj) {
				// DontRequireReceiver lets this send go through even without an ErrorDownloading
				// handler, unlike FinishDownloading in downloadEnd.
				_CallBackObj.SendMessage ("ErrorDownloading",SendMessageOptions.DontRequireReceiver);
			}

		}
	}/* end callbackDownLoad */

}/* end DownloadView */
