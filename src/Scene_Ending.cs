/*
 * Drives the ending scene as a four-state machine ticked from Update. BEGAN covers the screen in
 * white, loads the door and waits briefly. WHITE_FADE_OUT waits for the TransitionManager fade to
 * return to IDLE. DOOR_OPEN waits for the door animation and the transition to settle. MAIN shows
 * the clear time, swaps the door for the end door and opens the ending menu. States reach the
 * scene through GetThis and move on with changeState, and the door Animation created in BEGAN is
 * shared with later states through getOpenDoor.
 */
using UnityEngine;

public class Scene_Ending : SingletonMonoBehaviour<Scene_Ending> {
	/// <summary>
	/// Seconds the clear-time text takes to go from alpha 0 to 1.
	/// </summary>
	const float CLEAR_TIME_FADE_TIME = 1.0f;

	public TextMesh _ClearTime;
	private EndingState mState;
	private Scene_EndingFSM mFSM;
	private Animation mOpenDoor;

	[System.Serializable]
	private class Scene_EndingFSM : BR_FSM<EndingState,Scene_Ending>{ }

	public void changeState(EndingState iState){ mFSM.ChangeState(iState); }
	public bool isState(EndingState iState){ return mFSM.GetID() == iState; }
	public Animation getOpenDoor(){
		return mOpenDoor;
	}
	/// <summary>
	/// Instantiates the door prefab from Resources; getOpenDoor returns null until this has run,
	/// which BEGAN.Enter does before any later state reads it.
	/// </summary>
	public void loadOpenDoor(){
		Animation loadAnimeResources = Resources.Load<Animation>("UIs/OpenDoor");
		mOpenDoor = Instantiate(loadAnimeResources) as Animation;
		loadAnimeResources = null;
		Resources.UnloadAsset(loadAnimeResources);
	}
	/// <summary>
	/// Shows the play time TimerManager counted as hours:minutes:seconds, fading in from transparent.
	/// </summary>
	public void fadeInClearTime(){
		// Truncates the float seconds and splits them: 3725 s gives 3725/3600 = 1, 3725/60%60 = 2
		// and 3725%60 = 5, shown as 01:02:05. Hours are not wrapped, so 100 hours print as 100.
		int aSeconds = (int)TimerManager.GetInstance().getTimer();
		_ClearTime.text = string.Format("CLEAR TIME {0:00}:{1:00}:{2:00}", aSeconds / 3600, aSeconds / 60 % 60, aSeconds % 60);
		// Starts fully transparent so the new text does not flash before iTween begins calling
		// setClearTimeAlpha by name with values from 0 to 1.
		setClearTimeAlpha(0f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", CLEAR_TIME_FADE_TIME, "onupdate", "setClearTimeAlpha"));
	}
	private void setClearTimeAlpha(float iAlpha){
		// Color is a struct, so it is copied, changed and written back; assigning to
		// _ClearTime.color.a directly would not compile.
		Color aColor = _ClearTime.color;
		aColor.a = iAlpha;
		_ClearTime.color = aColor;
	}

	/// <summary>
	/// The FSM must be built before the first changeState.
	/// </summary>
	protected override void Initialize(){
		setupFSM();
		changeState(EndingState.BEGAN);
		AnalyticsWrapper.analyticsTrackView("ENDING");
	}
	private void setupFSM(){
		mFSM = new Scene_EndingFSM().Init(this) as Scene_EndingFSM;
		mFSM.AddState(EndingState.BEGAN,new SceneEnding_BEGAN());
		mFSM.AddState(EndingState.WHITE_FADE_OUT,new SceneEnding_WHITE_FADE_OUT());
		mFSM.AddState(EndingState.DOOR_OPEN,new SceneEnding_DOOR_OPEN());
		mFSM.AddState(EndingState.MAIN,new SceneEnding_MAIN());
	}
	private void Update(){
		mFSM.Update();
	}

}



[System.Serializable]
public class SceneEnding_Core : BR_FSMState<EndingState,Scene_Ending>{ protected new Scene_Ending GetThis(){ return base.GetThis(); } }

[System.Serializable]
public class SceneEnding_BEGAN : SceneEnding_Core {
	const float WAIT_TIME = 0.5f;
	private Scene_Ending mThis;
	private float mTimer;
	/// <summary>
	/// Shows opaque white immediately and creates the door behind it before the fade starts.
	/// </summary>
	public override void Enter(){
		mThis = GetThis();
		TransitionManager.GetInstance().whiteIn();
		mThis.loadOpenDoor();
		mTimer = 0f;
	}
	public override void Update(){
		mTimer += Time.deltaTime;
		// Once 0.5 s of frame time has accumulated, hand over to the fade-out.
		if(mTimer > WAIT_TIME){
			mThis.changeState(EndingState.WHITE_FADE_OUT);
		}
	}

}
[System.Serializable]
public class SceneEnding_WHITE_FADE_OUT : SceneEnding_Core {
	private TransitionManager mTransitionManager;
	private Scene_Ending mScene_Ending;
	public override void Enter(){
		mScene_Ending = GetThis();
		mTransitionManager = TransitionManager.GetInstance();
		mTransitionManager.whiteFadeOut();
	}
	public override void Update(){
		// TransitionManager returns to IDLE once its fade clip has stopped playing.
		if(mTransitionManager.isState(TransitionState.IDLE)){
			mScene_Ending.changeState(EndingState.DOOR_OPEN);
		}
	}

}
[System.Serializable]
public class SceneEnding_DOOR_OPEN : SceneEnding_Core {
	private Scene_Ending mScene_Ending;
	private Animation mOpenDoor;
	private TransitionManager mTransitionManager;
	private bool mNextFlag;
	public override void Enter(){
		mTransitionManager = TransitionManager.GetInstance();
		mScene_Ending = GetThis();
		mOpenDoor = mScene_Ending.getOpenDoor();
		mNextFlag = false;
	}
	public override void Update(){
		// Moves on only when the door clip is not playing and no transition is running.
		if(!mOpenDoor.isPlaying){
			if(mTransitionManager.isState(TransitionState.IN)){
				
			}else if(mTransitionManager.isState(TransitionState.IDLE)){
				// The first idle frame only sets the flag, so MAIN is entered on a later frame
				// when both conditions still hold.
				if(!mNextFlag){
					mNextFlag = true;
				}else{
					mScene_Ending.changeState(EndingState.MAIN);
				}
			}
		}
	}
	public override void Exit(){
	}

}
[System.Serializable]
public class SceneEnding_MAIN : SceneEnding_Core {
	private Transform mUI_EndDoor;
	private TransitionManager mTransitionManager;
	private bool mIsFinis;
	private Menu_Ending mMenu_Ending;

	public override void Enter(){
		mTransitionManager = TransitionManager.GetInstance();
		// Starts the clear-time fade as soon as MAIN is entered.
		GetThis().fadeInClearTime();
	}
	public override void Update(){
		// Update runs in two phases. Until the end door exists, it waits for any transition to
		// finish, then hides the door and loads the end door. After that, it creates Menu_Ending,
		// again only when no transition is running.
		if(mUI_EndDoor){
			if(mMenu_Ending){
				return;
			}else if(mTransitionManager.isState(TransitionState.IN)){
				return;
			}
			// Stored so that later frames return early and the menu is created only once.
			mMenu_Ending = UI_Manager.GetInstance().create<Menu_Ending>("Menu_Ending");
		}else{
			if(mTransitionManager.isState(TransitionState.IN)){
				return;
			}
			GetThis().getOpenDoor().gameObject.SetActive(false);
			if(!mUI_EndDoor){
				loadEndDoor();
			}
		}
	}
	private void loadEndDoor(){
		// Loads and instantiates the end-door prefab; once it exists, Update switches to the menu
		// phase.
		Transform loadTransformResources = Resources.Load<Transform>("UIs/EndDoor");
		mUI_EndDoor = GameObject.Instantiate(loadTransformResources) as Transform;
		loadTransformResources = null;
		Resources.UnloadAsset(loadTransformResources);
	}
}
