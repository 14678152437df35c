/*
 * Turns a single tap into a finished gimmick with a delayed reveal. The first tap plays a sound,
 * marks this gimmick's shared record in the Gimmicks singleton as finished, and starts a
 * coroutine. Half a second later, that coroutine shows the view animation object and plays the
 * success sound. Awake and gimmick updates swap the finished and unfinished objects to match
 * isFinish.
 */
using UnityEngine;
using System.Collections;

public class Gimmick_TapFinish : GimmickController
{

	#region additional param for inspector

	/// <summary>
	/// 未終了時のオブジェクト
	/// </summary>
	public GameObject unFinishObject;

	/// <summary>
	/// 終了した時のオブジェクト
	/// </summary>
	public GameObject finishObject;

	/// <summary>
	/// 選択した時の音
	/// </summary>
	public SEList gimmickTapSE;

	/// <summary>
	/// 終了した時の音
	/// </summary>
	public SEList gimmickOkSE;

	/// <summary>
	/// 表示オブジェクトの親です。
	/// </summary>
	public OpenOtherGimmickAnimation _ViewOpenAnimation;
	#endregion

	#region implemented abstract members of GimmickController

	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		// A finished gimmick skips the sound and reveal, but base.Tapped has already run either
		// way.
		if(isFinish())
		{
			return ;
		}

		// タップした時の音
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(gimmickTapSE);

		// ギミック自体のタップ終了
		Gimmick myGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(getID());
		myGimmick.setFinish(true);

		// 演出までちょっと待つ
		StartCoroutine("openGimmick");
	}
	#endregion	// implemented abstract members of GimmickController

	/// <summary>
	/// 演出付きでギミックを開く
	/// </summary>
	/// <returns></returns>
	private IEnumerator openGimmick()
	{
		// ちょっと待つ
		yield return new WaitForSeconds(0.5f);

		// 表示される
		if(_ViewOpenAnimation)
		{
			_ViewOpenAnimation.gameObject.SetActive(true);
		}

		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(gimmickOkSE);
	}

	/// <summary>
	/// 更新
	/// </summary>
	private void updateStatus()
	{
		bool aIsFinish = isFinish();
		// 未終了
		if(unFinishObject)
		{
			// Either object may be left unassigned, and the two always show opposite states.
			unFinishObject.SetActive(!aIsFinish);
		}

		// 終了
		if(finishObject)
		{
			finishObject.SetActive(aIsFinish);
		}
	}

	#region implemented abstract members of GimmickController

	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate (iFinishedGimmick);

		bool aIsFinish = isFinish();
		// 未終了
		if(unFinishObject)
		{
			unFinishObject.SetActive(!aIsFinish);
		}

		// 終了
		if(finishObject)
		{
			finishObject.SetActive(aIsFinish);
		}
	}

	#endregion
	

	protected override void Awake ()
	{
		base.Awake ();

		// Visuals are synced right after base setup, so a gimmick that is already finished starts
		// in its finished look.
		updateStatus();
	}
}
