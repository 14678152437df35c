/*
 * Runs the white full-screen fade used between scenes. The WhiteBlind Animation is loaded from
 * Resources on first use and kept as a child. whiteIn and whiteOut set its alpha instantly, while
 * whiteFadeIN and whiteFadeOut play a clip and put the FSM in IN. Transition_IN polls the clip
 * each frame and calls transitionEnd when it stops, returning the FSM to IDLE, which callers such
 * as the scene state machines wait for.
 */
using UnityEngine;
using System.Collections;

public class TransitionManager : SingletonMonoBehaviour<TransitionManager> {

	public const string WHITE_FADE_IN_NAME = "WhiteBlind_FadeIn";
	public const string WHITE_FADE_OUT_NAME = "WhiteBlind_FadeOut";
	
	private Animation mWhiteBlind;
	private TransitionFSM mFSM;

	[System.Serializable]
	private class TransitionFSM : BR_FSM<TransitionState,TransitionManager>{ }

	public Animation getWhiteBlinde()
	{
		return mWhiteBlind;
	}
	public void changeState(TransitionState iState){ mFSM.ChangeState(iState); }
	public TransitionState getState(){ return mFSM.GetID(); }
	public bool isState(TransitionState iState){ return mFSM.GetID() == iState; }

	public void whiteOut()
	{
		// Each of the four white methods loads the blind first, so getWhiteBlinde returns null
		// only until one of them has run.
		if(!mWhiteBlind){
			loadWhiteBlind();
		}
		mWhiteBlind.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
	}
	public void whiteIn()
	{
		if(!mWhiteBlind){
			loadWhiteBlind();
		}
		mWhiteBlind.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
	}
	public void whiteFadeIN()
	{
		if(!mWhiteBlind){
			loadWhiteBlind();
		}
		// The state is switched after loading, so Transition_IN.Enter can cache the blind. The
		// fade-out also uses IN, because IN means any fade is running.
		changeState(TransitionState.IN);
		mWhiteBlind.Play(WHITE_FADE_IN_NAME);
	}
	public void whiteFadeOut()
	{
		if(!mWhiteBlind){
			loadWhiteBlind();
		}
		changeState(TransitionState.IN);
		mWhiteBlind.Play(WHITE_FADE_OUT_NAME);
	}
	public void transitionEnd()
	{
		changeState(TransitionState.IDLE);
	}
	
	protected override void Initialize(){
		setupFSM();
		mFSM.ChangeState(TransitionState.IDLE);
	}
	private void Update(){
		mFSM.Update();
	}

	private void setupFSM(){
		mFSM = new TransitionFSM().Init(this) as TransitionFSM;
		mFSM.AddState(TransitionState.IDLE,new Transition_IDLE());
		mFSM.AddState(TransitionState.IN,new Transition_IN());
	}
	private void loadWhiteBlind(){
		Animation loadAnimeResources = Resources.Load<Animation>("UIs/WhiteBlind");
		mWhiteBlind = Instantiate(loadAnimeResources) as Animation;
		mWhiteBlind.transform.parent = this.transform;
		// Vector3.back * 800 places the blind at local z = -800 under this object.
		mWhiteBlind.transform.localPosition = Vector3.back * 800f;
		loadAnimeResources = null;
		Resources.UnloadAsset(loadAnimeResources);
	}
	private void fade(float iFrom,float iTo,float iTime){
		Hashtable hash = new Hashtable();
        hash.Add("from", iFrom);
        hash.Add("to", iTo);
        hash.Add("time", iTime);
		hash.Add("onupdate", string.Empty);
        hash.Add("oncomplete", "transitionEnd");//フェード終了時に呼ばれるようにする
        hash.Add("oncompletetarget", this.gameObject);
        iTween.ValueTo(this.gameObject, hash);
	}
}




[System.Serializable]
public class Transition_Core : BR_FSMState<TransitionState,TransitionManager>{ protected new TransitionManager GetThis(){ return base.GetThis(); } }
[System.Serializable]
public class Transition_IDLE : Transition_Core {

}
[System.Serializable]
public class Transition_IN : Transition_Core {
	private TransitionManager mThis;
	private Animation mWhiteBlinde;
	public override void Enter()
	{
		mThis = GetThis();
		mWhiteBlinde = mThis.getWhiteBlinde();
	}
	public override void Update()
	{
		// Ends the transition on the first frame the clip is no longer playing.
		if(!mWhiteBlinde.isPlaying){
			mThis.transitionEnd();
		}
	}
}
