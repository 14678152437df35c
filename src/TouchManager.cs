/*
 * Turns Unity's per-frame touch input into at most five tracked touches, each held in a pooled
 * TouchState slot and found through a dictionary keyed by finger ID. Each frame, Update clears the
 * slots' updated flags, feeds every Unity touch through updateTouch, then calls lateUpdate on each
 * tracked slot and drops the ones it releases. Phase and delta are recomputed from each slot's
 * stored position, and an ending touch stays visible as Ended for one frame before its slot is
 * freed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchManager : SingletonMonoBehaviour<TouchManager>{

	public const int TOUCH_MAX = 5;

	public struct Touch {
		public int					FingerID;
		public TouchPhase			Phase;
		public Vector2				Position;
		public Vector2				DeltaPosition;

		public Touch(int iFingerID, TouchPhase iPhase, Vector2 iPosition, Vector2 iDeltaPosition){
			FingerID = iFingerID;
			Phase = iPhase;
			Position = iPosition;
			DeltaPosition = iDeltaPosition;
        }

		/// <summary>
		/// Finger ID -1 with Canceled phase marks "no touch"; the getters hand this out with false
		/// when nothing matches.
		/// </summary>
		public static readonly Touch DEFAULT = new Touch(-1, TouchPhase.Canceled, Vector2.zero, Vector2.zero);	

	};

	private class TouchState {
		private bool						mIsUpdate; // update中かどうか
		private bool						mIsTouch; // タッチしているかどうか
		private Touch						mTouch;

		public TouchState (){
			mIsUpdate = false;
			mIsTouch = false;
			mTouch = Touch.DEFAULT;
		}

		public int getFingerID(){
			return mTouch.FingerID;
		}

		public bool isTouch(){
			return mIsTouch;
		}

		public bool getTouch(out Touch oTouch){
			oTouch = mTouch;
			return mIsTouch;
		}

		public void setIsUpdate(bool iIs){
			mIsUpdate = iIs;
        }

		/// <summary>
		/// mIsUpdate lets only the first report per frame count. A fresh slot starts at Began with
		/// zero delta. Later calls accept only the same finger ID, and the phase becomes Ended if
		/// Unity says so, Stationary for zero delta, or Moved otherwise. Example: stored (10,10)
		/// and new (13,10) give delta (3,0) and Moved.
		/// </summary>
		public void update(Touch iTouch){
			if(mIsUpdate == true){return ;}
			if(mIsTouch == false){
				mIsTouch = true;
				mTouch = iTouch;

				mTouch.Phase = TouchPhase.Began;
				mTouch.DeltaPosition = Vector2.zero;
			}else{
				if(iTouch.FingerID != mTouch.FingerID){return ;}

				mTouch.DeltaPosition = iTouch.Position - mTouch.Position;
				mTouch.Position = iTouch.Position;

				if(iTouch.Phase == TouchPhase.Ended){
					mTouch.Phase = TouchPhase.Ended;
				}else if(mTouch.DeltaPosition == Vector2.zero){
					mTouch.Phase = TouchPhase.Stationary;
				}else{
					mTouch.Phase = TouchPhase.Moved;
				}
			}
			mIsUpdate = true;
		}

		/// <summary>
		/// Returns false only when the slot is released. An unreported touch that is already Ended
		/// is freed. Any other unreported touch is first forced to Ended with zero delta, so
		/// readers see one end frame.
		/// </summary>
		public bool lateUpdate(){
			if(mIsUpdate == false && mIsTouch){
				if(mTouch.Phase == TouchPhase.Ended){
					mIsTouch = false;
					int	aFingerID = mTouch.FingerID;
					mTouch = Touch.DEFAULT;
					// The finger ID is kept so Update can still read it and remove the dictionary
					// key.
					mTouch.FingerID = aFingerID;
				}else{
					mTouch.Phase = TouchPhase.Ended;
					mTouch.DeltaPosition = Vector2.zero;
				}
			}
			return mIsTouch;
		}

	};

	private TouchState[]					mTouchStates;
	private Dictionary<int, TouchState>		mTouchStateDictionary; 
	public TouchManager(){
	}

	public int getTouchCount(){
		return mTouchStateDictionary.Count;
	}

	public bool getTouch(out Touch oTouch){
		return getTouch(out oTouch, 0);
	}

	/// <summary>
	/// Counts only active slots, in array order, so iIndex 1 returns the second active slot. Asking
	/// past the last active slot yields DEFAULT and false.
	/// </summary>
	public bool getTouch(out Touch oTouch, int iIndex){
		int	findex = 0;
		for(findex = 0; findex < TOUCH_MAX; findex++){
			if(mTouchStates[findex].isTouch()){
				if(iIndex == 0){
					break;
				}else{
					iIndex--;
				}
			}
		}

		if(findex < TOUCH_MAX){
			return mTouchStates[findex].getTouch(out oTouch);
		}else{
			oTouch = Touch.DEFAULT;
			return false;
		}
	}

	public bool getTouchFromFingerID(out Touch oTouch, int iFingerID){
		if(mTouchStateDictionary.ContainsKey(iFingerID)){
			return mTouchStateDictionary[iFingerID].getTouch(out oTouch);
		}else{
			oTouch = Touch.DEFAULT;
			return false;
		}
	}

	protected override void Initialize(){
		mTouchStates = new TouchState[TOUCH_MAX];
		mTouchStateDictionary = new Dictionary<int, TouchState>();
		for(int i = 0; i < TOUCH_MAX; i++){
			mTouchStates[i] = new TouchState();
		}
	}

	void Update () {
		// state update is false
		foreach(TouchState item in mTouchStateDictionary.Values){
			item.setIsUpdate(false);
		}

		// update touch state
		Touch	aTouch = Touch.DEFAULT;
		for(int i = 0; i < Input.touchCount; i++){
			UnityEngine.Touch	aUnityTouch = Input.GetTouch(i);
			aTouch.FingerID = aUnityTouch.fingerId;
			aTouch.Phase = aUnityTouch.phase;
			aTouch.Position = aUnityTouch.position;
			aTouch.DeltaPosition = aUnityTouch.deltaPosition;
			updateTouch(aTouch);
		}

		// remove touch state
		int[]	aRemoveFingerIDs = new int[TOUCH_MAX];
		int		count = 0;
		foreach(TouchState item in mTouchStateDictionary.Values){
			if(item.lateUpdate() == false){
				aRemoveFingerIDs[count] = item.getFingerID();
				count++;
			}
		}
		// remove
		for(int i = 0; i < count; i++){
			mTouchStateDictionary.Remove(aRemoveFingerIDs[i]);
		}
	}

	private void updateTouch(Touch iTouch){
		// 既にあるか
		if(mTouchStateDictionary.ContainsKey(iTouch.FingerID) == true){
			mTouchStateDictionary[iTouch.FingerID].update(iTouch);
		}else{
			// ないので確保して登録
			for(int i = 0; i < TOUCH_MAX; i++){
				if(mTouchStates[i].isTouch() == false){
					mTouchStates[i].update(iTouch);
					mTouchStateDictionary.Add(iTouch.FingerID, mTouchStates[i]);
					break;
				}
			}
		}
	}
}
