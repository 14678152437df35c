/*
 * Drives the main scene's views: left and right flicks fade to the current view's neighbouring
 * view ids, and a downward flick returns to the previous view when the current view allows it. The
 * current view id is saved under SCENE_MAIN and CurrentView, and Awake registers and loads before
 * calling changeView, so a saved id replaces the startView default.
 */
using UnityEngine;

public class MainViewer : Viewer , ISaveLoad {
	
	private const string SAVE_KEY					 = "SCENE_MAIN";
	private const string KEY_CURRENT_VIEW			 = "CurrentView";

	private ViewerManager mViewersManager;
	public int startView = 1;

	// save.
	void ISaveLoad.save (SaveData iSaveData) {
		iSaveData.set(SAVE_KEY, KEY_CURRENT_VIEW, mCurrentView.getID());
	}
	// load.
	void ISaveLoad.load (SaveData iSaveData) {
		// With nothing saved, the existing startView value is kept as the default.
		startView = iSaveData.get(SAVE_KEY, KEY_CURRENT_VIEW, startView);
	}

	public override void flick_left() {
		
		changeView(mCurrentView.getLeftViewID(), TransitionType.FADE_IN);
	}
	public override void flick_right() {
		
		changeView(mCurrentView.getRightViewID(), TransitionType.FADE_IN);
	}
	public override void flick_down() {
		changePrevView();
	}
	
	public override void onTransitionEnd(ViewController iNextViewController) {
	}

	public void changePrevView()  {
		
		// Views that do not allow going back ignore the downward flick.
		if (!mCurrentView.isFlickPrev()) {
			
			return;
		}
		
		changeView(mCurrentView.getPrevViewID(true), TransitionType.FADE_IN);
	}

	protected override void Awake() {

		base.Awake();
		mViewersManager = ViewerManager.GetInstance();
		mViewersManager.changeState(ViewerManagerState.INPUT);

		SaveData lSaveData = SaveData.GetInstance();
		lSaveData.addRegister(SAVE_KEY, this);
		// Comes before changeView below so that a loaded startView is the one used.
		lSaveData.load(SAVE_KEY);

		changeView(startView);
	}

	void OnDestroy() {

		if(SaveData.GetInstance()) {
			SaveData.GetInstance().removeRegister(SAVE_KEY);
		}
	}	
}
