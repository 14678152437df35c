/*
 * Waits for more than two seconds of frame time, then calls terminate once; when termination
 * finishes, it loads the PROJECT_LOGO scene.
 */
using UnityEngine;

public class Menu_DalrimexLogo : BRTransitionMenu {
	private const float WAIT_TIME									= 2f;	


	private float mWaitTimer;

	protected override void Awake() {
		base.Awake ();

		mWaitTimer = 0f;
	}

	public override void bootUpdate() {
		// Once past the limit the timer stops growing, so terminate is not called again.
		if(mWaitTimer > WAIT_TIME) {
			return;
		}

		mWaitTimer += Time.deltaTime;

		if(mWaitTimer > WAIT_TIME) {
			terminate();
		}
	}

	public override void onTerminateFinish() {
		base.onTerminateFinish();
		

		Application.LoadLevel(Scene.PROJECT_LOGO.ToString());
	}

}
