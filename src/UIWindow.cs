/*
 * Animates a modal window through CLOSE, OPENING, OPEN and CLOSING. open shows the buttons for a
 * ResponseType, activates the object and tweens position and scale with iTween. moveEnd, fired
 * when the move tween completes, advances OPENING to OPEN or finishes CLOSING. While OPEN,
 * UIWindow_OPEN turns taps on the buttons into a Reaction and calls close. Closing ends by sending
 * OnDialogFinish with that Reaction to the object passed to open, then deactivating the window.
 */
using UnityEngine;
using System.Collections;

public class UIWindow : MonoBehaviour {

	private const string ON_DIALOG_FINISH 		= "OnDialogFinish";

	public Transform Button_Close;
	public Transform Button_Yes;
	public Transform Button_No;
	public Transform Button_OK;

	private UIWindowFSM 	mFSM;
	private Transform		mTransform;
	private GameObject		mResumeObject;
	/// <summary>
	/// Not reset by open, so a close without a button press reports whichever Reaction was last
	/// set.
	/// </summary>
	private Reaction		mResponse;
	private ResponseType	mResponseType;
	private GameObject		mGameObject;

	[System.Serializable]
	private class UIWindowFSM : BR_FSM<UIWindowState,UIWindow>{ }

	public UIWindowState getState(){ return mFSM.GetID(); }
	public bool isState(UIWindowState iState){ return mFSM.GetID() == iState; }

	public void setReaction(Reaction iResponse)
	{
		mResponse = iResponse;
	}

	public ResponseType getResponseType()
	{
		return mResponseType;
	}

	private void changeState(UIWindowState iState){ mFSM.ChangeState(iState); }
	
	/// <summary>
	/// Returns false only while OPENING or CLOSING, when a tween is in flight.
	/// </summary>
	public virtual bool isOpenable(){
		if(isState(UIWindowState.CLOSE) || isState(UIWindowState.OPEN)){
			return true;
		}
		return false;
	}

	public virtual void open(GameObject iResumeObject,ResponseType iReactionType,Vector3 iPosition)
	{
		open(iResumeObject,iReactionType,iPosition,iPosition,0);
	}
	
	public virtual void open(GameObject iResumeObject,ResponseType iReactionType,Vector3 iPosition,float iTime)
	{
		open(iResumeObject,iReactionType,iPosition,iPosition,iTime);
	}
	
	public virtual void open(GameObject iResumeObject,ResponseType iReactionType,Vector3 iFrom,Vector3 iTo,float iTime)
	{
		setupReactionSetting(iReactionType);
		mResumeObject = iResumeObject;		
		changeState(UIWindowState.OPENING);
		gameObject.SetActive(true);
		setupOpeningTransition(iFrom,iTo,iTime);
	}
	
	public virtual void close()
	{
		// Closes in place: from and to are both the current position, with a time of 0.
		close(mTransform.position,mTransform.position,0);
	}
	
	public virtual void close(Vector3 iMoveFrom,Vector3 iMoveTo,float iTime)
	{
		// A second close while closing or closed is ignored, so OnDialogFinish is sent once per
		// closing.
		if(isState(UIWindowState.CLOSE)){
			return;
		}
		if(isState(UIWindowState.CLOSING)){
			return;
		}
		
		changeState(UIWindowState.CLOSING);
		
		mTransform.position = iMoveFrom;
		move(iMoveTo,iTime);		
		// Shrinks to 0.2 while moving; the scale is set again when the window next opens.
		scale(0.2f,iTime);		
	}
	
	private void closeUpdateState()
	{
		changeState(UIWindowState.CLOSE);
		if(mResumeObject){
			// DontRequireReceiver stops Unity from logging an error when the resume object has no
			// OnDialogFinish method.
			mResumeObject.SendMessage(ON_DIALOG_FINISH,mResponse,SendMessageOptions.DontRequireReceiver);		
		}
		gameObject.SetActive(false);
	}

	protected virtual void Awake()
	{		
		mTransform = transform;
		// Windows start hidden and in CLOSE until open is called.
		gameObject.SetActive(false);
		mGameObject = gameObject;
		setupFSM();		
	}
	
	private void setupFSM(){
		mFSM = new UIWindowFSM().Init(this) as UIWindowFSM;
		mFSM.AddState(UIWindowState.OPEN,new UIWindow_OPEN());
		mFSM.AddState(UIWindowState.OPENING,new UIWindow_OPENING());
		mFSM.AddState(UIWindowState.CLOSE,new UIWindow_CLOSE());
		mFSM.AddState(UIWindowState.CLOSING,new UIWindow_CLOSING());
		
		mFSM.ChangeState(UIWindowState.CLOSE);
	}
	
	private void setupOpeningTransition(Vector3 iFrom,Vector3 iTo,float iTime){
		mTransform.position = iFrom;
		move(iTo,iTime);
		// Opening over 0.05 s or more pops up from 0.3 to full size; shorter opens start at full
		// size. For example, a time of 0.3 grows the scale from 0.3 to 1 over 0.3 s.
		if(iTime  >= 0.05f){
			mTransform.localScale = Vector3.one * 0.3f;
		}else{
			mTransform.localScale = Vector3.one;
		}
		scale(1,iTime);	
	}

	private void setupReactionSetting(ResponseType iReactionType)
	{
		//反応タイプをセットする
		switch(iReactionType){
			case ResponseType.NONE:
				Button_Close.gameObject.SetActive(false);
				Button_No.gameObject.SetActive(false);
				Button_Yes.gameObject.SetActive(false);
				Button_OK.gameObject.SetActive(false);
				break;
			case ResponseType.CLOSE:
				Button_Close.gameObject.SetActive(true);
				Button_No.gameObject.SetActive(false);
				Button_Yes.gameObject.SetActive(false);
				Button_OK.gameObject.SetActive(false);
				break;
			case ResponseType.YES_OR_NO:
				Button_Close.gameObject.SetActive(false);
				Button_No.gameObject.SetActive(true);
				Button_Yes.gameObject.SetActive(true);
				Button_OK.gameObject.SetActive(false);
				break;
			case ResponseType.OK:
				Button_Close.gameObject.SetActive(false);
				Button_No.gameObject.SetActive(false);
				Button_Yes.gameObject.SetActive(false);
				Button_OK.gameObject.SetActive(true);
				break;
		}
		mResponseType = iReactionType;
	}

	private void Update(){
		mFSM.Update();
	}

	private void move(Vector3 iTo,float iTime)
	{
		// Stops every tween on this object first, so a new open or close cancels a move or scale
		// still running. The scale tween is started after this call, so it is not cancelled.
		iTween.Stop(mGameObject);
		
		iTween.EaseType ease = iTween.EaseType.linear;
		
		Hashtable ht = new Hashtable();
	    ht.Add("x",iTo.x);
	    ht.Add("y",iTo.y);
	    ht.Add("z",iTo.z);
	    ht.Add("time",iTime);
		ht.Add("easetype",ease);
		// moveEnd drives the state change, so the move tween must complete for the window to reach
		// OPEN or CLOSE.
		ht.Add("oncomplete","moveEnd");
	
		iTween.MoveTo(mGameObject , ht);
	}

	private void moveEnd()
	{
		if(isState(UIWindowState.OPENING)){
			changeState(UIWindowState.OPEN);
		}else if(isState(UIWindowState.CLOSING)){
			closeUpdateState();
		}
	}

	private void scale(float iTo,float iTime)
	{
		iTween.EaseType ease = iTween.EaseType.linear;

		Hashtable ht = new Hashtable();
        ht.Add("x",iTo);
        ht.Add("y",iTo);
        ht.Add("z",iTo);
        ht.Add("time",iTime);
        ht.Add("easetype",ease);
		ht.Add("oncomplete","scaleEnd");
	
        iTween.ScaleTo(this.gameObject , ht);
	}
	private void scaleEnd()
	{
		
	}
}


[System.Serializable]
public class UIWindow_Core : BR_FSMState<UIWindowState,UIWindow>{ protected new UIWindow GetThis(){ return base.GetThis(); } }
[System.Serializable]
public class UIWindow_OPENING : UIWindow_Core {

}
[System.Serializable]
public class UIWindow_OPEN : UIWindow_Core {

	private TouchManager mInputManager;
	private Transform mTouchStart;

	public override void Enter()
	{
		mTouchStart = null;
		mInputManager = TouchManager.GetInstance();
	}
	public override void Update()
	{
		TouchManager.Touch _touch;
		Transform _hitButton				= null;
		bool isButton = false;
		// Casts a ray from the main camera through the touch point; if nothing is hit, _hitButton
		// stays null.
		if(mInputManager.getTouch(out _touch))
		{
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay((Vector3)_touch.Position);
			if (Physics.Raycast(ray, out hit))
			{
				_hitButton = hit.transform;
			}
		}

		// A press counts only when the Transform under the finger at Ended is the same one hit at
		// Began, so sliding off a button cancels it.
		if(_touch.Phase == TouchPhase.Began){
			mTouchStart = _hitButton;
		}else if(_touch.Phase == TouchPhase.Ended){
			if(_hitButton == mTouchStart){
				isButton = true;
			}
			mTouchStart = null;
		}
		
		if(!isButton){
			return;
		}
		if(!buttonAction(_hitButton) && GetThis().getResponseType() == ResponseType.NONE){
			
		}
	}

	private bool buttonAction(Transform iButton)
	{
		// Each button records its Reaction before calling close, so closeUpdateState can send it.
		if(iButton == GetThis().Button_Close){
			GetThis().setReaction(Reaction.CLOSE);			
			GetThis().close();
			return  true;
		}
		if(iButton == GetThis().Button_No){
			GetThis().setReaction(Reaction.NO);			
			GetThis().close();
			return true;
		}
		if(iButton == GetThis().Button_Yes){
			GetThis().setReaction(Reaction.YES);			
			GetThis().close();
			return true;
		}
		if(iButton == GetThis().Button_OK){
			GetThis().setReaction(Reaction.OK);			
			GetThis().close();			
		}
		return false;
	}
}
[System.Serializable]
public class UIWindow_CLOSE : UIWindow_Core {

	public override void Enter()
	{
	}

}
[System.Serializable]
public class UIWindow_CLOSING : UIWindow_Core {
}
