/*
 * Turns left mouse button input into tap events each frame. On press it raycasts from the camera
 * and sends TapDown to a TapBehaviour on the hit collider, and while the button is held it sends
 * TapPress to whatever is under the pointer. On release it sends OnTappedExit to the pressed
 * object, then Tapped if the release hits the same collider or TapUp otherwise. The pressed
 * collider is kept in mTauchStart until release.
 */
using UnityEngine;

public class TouchHandler : SingletonMonoBehaviour<TouchHandler> {
	public Camera TargetCamera;
	
	public float distance = 1024f;

	private TapBehaviour mTouched;
	private Transform mTauchStart;

	public Transform GetTouchStartObject() {
		return mTauchStart;	  
	}
	
	protected override void Initialize () {
		DontDestroyOnLoad(gameObject);
		
		mTauchStart = null;
		mTouched = null;	
	}
	
	private void Update () {

		if (Input.GetMouseButtonDown (0)) {			
			
			if( !TargetCamera ) {
				// Falls back to Camera.main on the first press; the hold and release branches
				// reuse TargetCamera as set here.
				TargetCamera = Camera.main;
			}				
			
			Ray clickRay = TargetCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit clickHit = new RaycastHit();

			mTauchStart = null;
			mTouched = null;
			
			if( Physics.Raycast(clickRay , out clickHit , distance) ) {						
				
				GameObject g = clickHit.collider.gameObject;
				
				TapBehaviour tapBehaviour = g.GetComponent(typeof(TapBehaviour)) as TapBehaviour;
				
				if( tapBehaviour != null ) {
					tapBehaviour.TapDown(ref clickHit);
					
					mTouched = tapBehaviour;
				}
				
				// Recorded even when the collider has no TapBehaviour.
				mTauchStart = clickHit.collider.transform;
			}
		}
		else if (Input.GetMouseButtonUp (0)) {	
			if( mTouched ) {
				mTouched.OnTappedExit();	
				mTouched = null;
			}				
			
			Ray clickRay = TargetCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit clickHit = new RaycastHit();					
			
			if( Physics.Raycast(clickRay , out clickHit , distance) ) {
				GameObject g = clickHit.collider.gameObject;
							
				TapBehaviour tapBehaviour = g.GetComponent(typeof(TapBehaviour)) as TapBehaviour;
					
				if( tapBehaviour != null ) {
					// Press and release must hit the same collider to count as a tap.
					if( mTauchStart == g.transform){
						tapBehaviour.Tapped(ref clickHit);
					} else {
						tapBehaviour.TapUp(ref clickHit);						
					}
				}
			}
			
			mTauchStart = null;
		}
		else if (Input.GetMouseButton (0)) {
			Ray clickRay = TargetCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit clickHit = new RaycastHit();
						
			if( Physics.Raycast(clickRay , out clickHit , distance) ) {
				GameObject g = clickHit.collider.gameObject;
							
				TapBehaviour tapBehaviour = g.GetComponent(typeof(TapBehaviour)) as TapBehaviour;
					
				if( tapBehaviour != null) {
					tapBehaviour.TapPress(ref clickHit);
				}
			}
		}
	}
}
