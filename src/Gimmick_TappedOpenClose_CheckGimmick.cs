using UnityEngine;
using System.Collections;

/// <summary>
/// Opens only when every gimmick in checkGimmickIDs is finished. An empty list always counts as
/// met.
/// </summary>
public class Gimmick_TappedOpenClose_CheckGimmick : Gimmick_TappedOpenClose
{
	/// <summary>
	/// ギミックIDのリストです
	/// </summary>
	[Header ("not input from inspector")]
	public int[] checkGimmickIDs;

	/// <summary>
	/// 開かない時の音
	/// </summary>
	public SEList lockSE;


	#region override functions

	/// <summary>
	/// Tapped this instance.
	/// </summary>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		if(!isCheckCondition())
		{
			playSE(lockSE);
			return ;
		}
		
		base.Tapped(iTapBehaviour);
	}
	
	/// <summary>
	/// 開けて終わり
	/// </summary>
	/// <param name="iFinishedGimmick">I finished gimmick.</param>
	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		// Its own update is ignored so that finishing itself does not run the check again.
		if(iFinishedGimmick.ID == getID())
		{
			// 自分なのでなにもしない
			return ;
		}
		base.onOtherGimmickUpdate (iFinishedGimmick);

		// もし開く条件が満たされたら
		if(isCheckCondition())
		{
			// Finishes and opens once only: storing the finish tells every gimmick again. If a
			// listed gimmick is no longer finished, the object closes again.
			if(!isFinish())
			{
				setFinish(true);
				// 開ける
				open();
			}
		}else{
			close();
		}
	}
	#endregion

	/// <summary>
	/// 初期化
	/// </summary>
	protected void OnEnable()
	{
		// 全コンポーネント表示後確認
		StartCoroutine("checkOpen");	// ターン内一回起動	
	}

	/// <summary>
	/// 自動で開く
	/// </summary>
	/// <returns></returns>
	private IEnumerator checkOpen()
	{
		// One frame later the other gimmicks' finish state is ready to read.
		yield return null;
		
		// 開く条件が満たされている場合
		if(isCheckCondition())
		{
			open();
		}
	}






	#region check conditions

	/// <summary>
	/// 確認する条件
	/// </summary>
	/// <returns><c>true</c>チェック条件が満たされた<c>false</c> otherwise.</returns>
	private bool isCheckCondition()
	{
		// 全部のギミック
		foreach (int aCheckGimmickID in checkGimmickIDs) {
		
			// 必要ならば、share 変数から取ってくる
			Gimmick checkGimmick = getGimmicks().GetGimmick(aCheckGimmickID);
			// 初期化完了時には終了通知を出しているはず
			if(!checkGimmick.isFinish())
			{
				return false;
			}

		}
		return true;
	}
	#endregion
}
