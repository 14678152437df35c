/*
 * Drives a menu through bring-in, boot and dismiss states by playing its transition clips forward
 * or backward. Awake captures one AnimationState per Animation, registers the three states and
 * enters BRING_IN, and each Update forwards to the state machine. Bring-in moves to BOOT once a
 * clip runs outside its range. terminate reverses the clips, so dismiss can deactivate the object
 * when they run out.
 */
using UnityEngine;

/// <summary>
/// トランジションMENUベース
/// </summary>
public class BRTransitionMenu : BRMenu
{
	/// <summary>
	/// 遷移に使用するもの
	/// </summary>
	public Animation[] transitions;
	/// <summary>
	/// transitionsの各クリップの再生状態
	/// </summary>
	private AnimationState[] mTransitionStates;

	[System.Serializable]
	class MenuFSM : BR_FSM<MenuState, BRTransitionMenu>{}
	private MenuFSM mFSM;

	public void changeState(MenuState iState)
	{
		mFSM.ChangeState(iState);
	}
	public virtual void bringInUpdate()
	{
	}
	public virtual void onBringInFinish()
	{
	}
	public virtual void bootUpdate()
	{
	}
	public virtual void onBootFinish()
	{
	}

	/// <summary>
	/// 終了アニメーション開始
	/// </summary>
	public virtual void terminate()
	{
		foreach(AnimationState sTransition in mTransitionStates)
		{
			// Pulling time back to the clip end first means reverse playback starts at once; for a
			// 1.0 s clip at 1.02 s, time becomes 1.0 and then runs down toward 0.
			sTransition.time = Mathf.Min(sTransition.time, sTransition.length);
			sTransition.speed = -1;
		}
		this.changeState(MenuState.DISMISS);
	}
	/// <summary>
	/// 終了後
	/// </summary>
	public virtual void onTerminateFinish()
	{
		this.gameObject.SetActive(false);
	}


	/// <summary>
	/// 開始アニメーション開始
	/// </summary>
	public virtual void onBringIn()
	{
		this.gameObject.SetActive(true);
		foreach(AnimationState sTransition in mTransitionStates)
		{
			sTransition.time = Mathf.Max(sTransition.time, 0);
			sTransition.speed = 1;
		}
	}
	/// <summary>
	/// 現在アニメーション再生中か
	/// </summary>
	/// <returns>trueで再生中</returns>
	public bool isPlayingTransitin()
	{
		foreach(AnimationState sTransition in mTransitionStates)
		{
			// A single clip outside 0 to its length ends the transition for the whole menu; with
			// an empty transitions array the loop never runs and this stays true.
			if(sTransition.time > sTransition.length || sTransition.time < 0)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	protected virtual void Awake()
	{

		mTransitionStates = null;
		mTransitionStates = new AnimationState[transitions.Length];
		for(int i = 0; i < transitions.Length; ++i)
		{
			Animation sAnimation = transitions[i];
			sAnimation.Play();
			// Each Animation needs a default clip, because its state is looked up by that clip's
			// name.
			mTransitionStates[i] = sAnimation[sAnimation.clip.name];
		}

		this.setupFSM();

		this.changeState(MenuState.BRING_IN);
	}
	/// <summary>
	/// フレーム更新
	/// </summary>
	protected virtual void Update()
	{
		mFSM.Update();
	}

	/// <summary>
	/// ステートを登録
	/// </summary>
	private void setupFSM()
	{
		mFSM = new MenuFSM().Init(this) as MenuFSM;
		mFSM.AddState(MenuState.BRING_IN,new Menu_BringIn());
		mFSM.AddState(MenuState.DISMISS,new Menu_Disimiss());
		mFSM.AddState(MenuState.BOOT,new Menu_Boot());
	}

}

//for derived bass
[System.Serializable]
public class Menu_Core : BR_FSMState<MenuState, BRTransitionMenu>
{
	/// <summary>
	/// Hides the base method to return the owning menu held by the state machine.
	/// </summary>
	protected new BRTransitionMenu GetThis()
	{
		return base.GetThis ();
	}
}

[System.Serializable]
public class Menu_BringIn : Menu_Core
{
	BRTransitionMenu mThis;

	public override void Enter ()
	{
		this.mThis = this.GetThis ();
		this.mThis.onBringIn ();
	}

	public override void Update ()
	{
		this.mThis.bringInUpdate ();
		if(this.mThis.isPlayingTransitin() == false)
		{
			// BOOT is entered before the finish hook, so the hook already sees the new state as
			// current.
			this.mThis.changeState( MenuState.BOOT );
			this.mThis.onBringInFinish();
		}
	}
}

[System.Serializable]
public class Menu_Disimiss : Menu_Core
{
	BRTransitionMenu mThis;

	public override void Enter ()
	{
		this.mThis = this.GetThis ();
	}

	public override void Update ()
	{
		if(this.mThis.isPlayingTransitin() == false)
		{
			this.mThis.onTerminateFinish();
		}
	}
}

[System.Serializable]
public class Menu_Boot : Menu_Core
{
	BRTransitionMenu mThis;
	
	public override void Enter ()
	{
		this.mThis = this.GetThis ();
	}
	
	public override void Update ()
	{
		this.mThis.bootUpdate();
	}
}
