using UnityEngine;

public class PressedTapBehaviour : BRMenuButton 
{
	//リリース状態オブジェクト
	public GameObject releaseObject;
	// 押下オブジェクト
	public GameObject pressedObject;
	
	// 押下終了遅延時間
	public float _delayRelease = 0f;


	public override void TapDown ( ref RaycastHit iHit )
	{
		base.TapDown (ref iHit);
		this.btnPress ();
	}

	public override void OnTappedExit ()
	{
		base.OnTappedExit ();
		this.btnRelease ();
	}

	protected override void Awake ()
	{
		base.Awake();
		// btnRelease schedules the release through Invoke, so with a delay of 0 it runs on a later
		// frame, not immediately.
		this.btnRelease();
	}

	private void press(bool iIsPressed){
		if(releaseObject )
			this.releaseObject.SetActive(!iIsPressed);
		if(pressedObject)
			this.pressedObject.SetActive(iIsPressed);
	}

	// 押下状態にする
	[ContextMenu("PRESS")]
	private void btnPress(){
		// A release still waiting from an earlier tap would show the button released while held.
		this.CancelInvoke("delayRelease");
		this.press(true);
	}

	// リリース状態にする
	[ContextMenu("RELEASE")]
	private void btnRelease(){
		this.Invoke("delayRelease", this._delayRelease);
	}

	private void OnEnable() {
		// Re-enabling the object always shows the released state, with no delay.
		this.press(false);
	}

	// リリース処理（遅延させる）
	private void delayRelease(){
		this.press(false);
	}
}
