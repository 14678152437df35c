/*
 * Sets up the title screen with a bottom banner ad, title BGM, a fade from white and an analytics
 * view, then marks the download as finished right away.
 */
using UnityEngine;

public class Scene_Title : SingletonMonoBehaviour<Scene_Title> {

	public DownloadView _DownloadView;
	private TransitionManager mTransitionManager;

	protected override void Initialize(){
		AdfurikunUtility.instance.showBannerAd(AdfurikunUtility.BannerPosition.Bottom);
		SoundManager.GetInstance().PlayBGM(BGMList.TITLE,0.5f,0.1f);
		mTransitionManager = TransitionManager.GetInstance();
		mTransitionManager.whiteFadeOut();
		AnalyticsWrapper.analyticsTrackView("TITLE");
		FinishDownloading();
	}	
	public void FinishDownloading()
	{
		// Stores 1 under a key equal to DLManager's AssetBundleVersion string.
		PlayerPrefs.SetInt(DLManager.GetInstance().AssetBundleVersion,1);
		_DownloadView.gameObject.SetActive(false);		
		FinishImagesSetup();
	}
	public void FinishImagesSetup()
	{		
		
	}
}
