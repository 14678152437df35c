/*
 * Animates a download bar through the x scale of its barContent child, from 0 to 1. DownloadView
 * drives it by SendMessage. StartDownloading zeroes the bar and turns on per-frame tweening,
 * SetTime supplies the seconds left, and FinishDownloading tweens the bar to full. Update keeps
 * percentage at x scale times 100.
 */
using UnityEngine;

public class Progress : MonoBehaviour
{
	public GameObject bar;

	private Transform barContent;
	private float gaugeMax = 1f;
	private float gaugeNow;
	private float leftTime;
	private bool isDownloading;
	private float percentage;

	/// <summary>
	/// 初期状態のセット
	/// </summary>
	private void Start()
	{
		barContent = bar.transform.FindChild ("barContent");

		barContent.localScale = new Vector3 (0f,barContent.localScale.y,barContent.localScale.z);
	}

	private void Update()
	{
		if (isDownloading) {
			StartProgress ();
		}

		GetPercentage ();
	}

	/// <summary>
	/// 進捗率を返す
	/// </summary>
	private void GetPercentage()
	{
		percentage = (barContent.localScale.x) * 100f;
	}

	/// <summary>
	/// プログレス開始処理
	/// </summary>
	private void StartProgress()
	{
		float delay = 0.05f;
		float gaugeMaxRevision = 0.99f;
		float time = 2f;

		// Tweening stops at 0.99; only FinishDownloading takes the bar up to gaugeMax.
		if (barContent.localScale.x >= gaugeMaxRevision) {
			return;
		}

		//つかみ処理
		if (barContent.localScale.x < delay) { 
			// Below 0.05 the bar first creeps to 0.06 over 2 seconds; after that it heads for 0.99
			// over leftTime seconds.
			iTween.ScaleUpdate(barContent.gameObject ,iTween.Hash("x",delay+0.01f,"time",time,"easetype",iTween.EaseType.linear));
		} 
		else {
			iTween.ScaleUpdate(barContent.gameObject ,iTween.Hash("x",gaugeMaxRevision,"time",leftTime,"easetype",iTween.EaseType.linear));
		}
	}

	/// <summary>
	/// プログレス終了処理
	/// </summary>
	private void FinishDownloading()
	{
		iTween.ScaleTo(barContent.gameObject ,iTween.Hash("x", gaugeMax ,"time",leftTime,"easetype",iTween.EaseType.linear));
	}

	/// <summary>
	/// プログレス開始処理
	/// </summary>
	private void StartDownloading()
	{
		isDownloading = true;
		barContent.localScale = new Vector3 (0f,barContent.localScale.y,barContent.localScale.z);
	}

	/// <summary>
	/// プログレスが完了するまでの時間をセットする
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetTime(float value)
	{
		leftTime = value;
	}

	private void OnGUI()
	{
	}

}/* end Progress */
