/*
 * Base for tappable objects: TouchHandler's raycasts call its Tap methods, which scale the object
 * with iTween on press and release and forward each event to the nearest ButtonGroup found up the
 * parent chain. If no group was found earlier, each event retries the lookup.
 */
using UnityEngine;

/*
* 管理するための親オブジェクト
*/
[RequireComponent(typeof(BoxCollider))]
public abstract class TapBehaviour : MonoBehaviour {

	public float scaleUp = 1;	

	public float scaleUpTime = 0.2f;
	
	private Vector3 mDefaultScale;
	
	private ButtonGroup mButtonGroup;
	
	private Transform mTransform;
	
	public string value = string.Empty;

	public virtual void TapDown(ref RaycastHit iHit) {
		// scaleUp multiplies the scale saved in Awake, so a default scale of 2 with scaleUp 1.1
		// tweens to 2.2 over scaleUpTime seconds.
		Vector3 scale = mDefaultScale * scaleUp;
		
		iTween.ScaleTo (gameObject, scale, scaleUpTime);

		if (!mButtonGroup) {
			setup ();
		}

		if (mButtonGroup) {
			mButtonGroup.OnButtonActionHandler( this );
		}
	}
	
	public virtual void OnTappedExit() {
		iTween.ScaleTo (gameObject, mDefaultScale, scaleUpTime);
		
		if (!mButtonGroup) {
			setup ();
		}
		
		if (mButtonGroup) {
			mButtonGroup.OnTappedExit( this );
		}
	}
	
	public virtual void TapUp(ref RaycastHit iHit) {
		if (!mButtonGroup) {
			setup ();
		}
		
		if (mButtonGroup) {
			mButtonGroup.TapUp( this );
		}
	}
	
	public virtual void Tapped( ref RaycastHit iHit ) {		
		if (!mButtonGroup) {
			setup ();
		}
		
		if (mButtonGroup) {
			mButtonGroup.Tapped( this );
		}
	}
	
	public virtual void TapPress (ref RaycastHit iHit) {
		if (!mButtonGroup) {
			setup ();
		}
		
		if (mButtonGroup) {
			mButtonGroup.TapPress( this );
		}
	}

	/// <summary>
	/// Walks upward starting with this object itself and keeps the first ButtonGroup it finds,
	/// leaving null if there is none.
	/// </summary>
	public void setup() {
		mButtonGroup = null;
		
		Transform parent = mTransform;

		while( parent != null ) {
			mButtonGroup = parent.GetComponent<ButtonGroup>();
			if( mButtonGroup != null ) { break; }
			
			parent = parent.parent;
		}
	}

	protected virtual void Awake() {
		mTransform = transform;
		mDefaultScale = mTransform.localScale;
		
		setup ();
	}
	
	protected virtual void OnDisable (){
		// If the object is disabled during a tween, the tween is stopped and the saved scale
		// restored, so it does not stay enlarged.
		if( isPlayingiTween() ){
			iTween.Stop( gameObject );
			
			mTransform.localScale = mDefaultScale;
		}
	}
	
	private bool isPlayingiTween(){
		return GetComponent<iTween>( ) ? true : false;
	}
}
