/*
 * Starts the main scene by fading from white, stopping the current BGM and playing the main BGM
 * two seconds later through Invoke, and keeps TimerManager counting until this object is
 * destroyed.
 */
using UnityEngine;

public class Scene_Main : SingletonMonoBehaviour<Scene_Main> {

	private TransitionManager mTransitionManager;
	private TimerManager mTimerManager;
	protected override void Initialize(){
		mTransitionManager = TransitionManager.GetInstance();
		mTransitionManager.whiteFadeOut();
		SoundManager.GetInstance().StopBGM(2.0f);
		Invoke ("playMainSE", 2.0f);
		mTimerManager = TimerManager.GetInstance();
		mTimerManager.start();
		AnalyticsWrapper.analyticsTrackView("MAIN");
	}
	private void OnDestroy(){
		mTimerManager.stop();
	}
	private void playMainSE()
	{
		SoundManager.GetInstance().PlayBGM(BGMList.MAIN,0.5f,0f);
	}
}
