using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the last N taps, where N is the answer length, and opens when they match the answer in
/// order.
/// </summary>
public class Gimmick_ColorPanel : Gimmick_OpenClose
{
	[Header("正解")]
	public string[] _correctValues;

	public SEList panelTapSE;

	public SEList gimmickOkSE;

	public OpenOtherGimmickAnimation _ViewOpenAnimation;

	//INPUTが動的配列なので、利便性を考え、キューを使用
	private Queue<string> mInputHistory;
	
	//クリアSEなどで入力をキャンセルする時用のフラグ
	private bool mWaitflag;

	public string[] getInputedHistoryValue()
	{
		return mInputHistory.ToArray ();
	}

	protected void OnEnable()
	{
		base.StartCoroutine("checkOpen");
	}

	/// <summary>
	/// 開閉状態を確認し、調整する
	/// 選択した結果があっていた場合は、ギミックを開く
	/// </summary>
	private IEnumerator checkOpen()
	{
		// Waits one frame so the saved finish state is loaded before it is checked.
		yield return null;
		if (isFinish()){
			open ();
		}
	}

    /// <summary>
    /// タップを受け取る
	/// クリアフラグが立っていない場合は、入力した値をため正解を探る
	/// 正解した場合は、ゲームクリア処理に移行
    /// </summary>
    /// <param name="iTapBehaviour"></param>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		if(isFinish() || mWaitflag)
			return;

		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(panelTapSE);
		// Drops the oldest tap so the queue never exceeds the answer length; with answer A,B,C,
		// taps X,A,B,C still match.
		if (mInputHistory.Count >= _correctValues.Length)
		{
			mInputHistory.Dequeue();
		}
		// Tapped objects are identified by their GameObject name, which must equal the entries in
		// _correctValues.
		mInputHistory.Enqueue(iTapBehaviour.name);

		if (checkCorrect())
		{
			this.StartCoroutine("openGimmick");
		}
	}/* end Tapped*/

	/// <summary>
	/// ゲームクリア処理
	/// クリアフラグおよび、ギミックの開放
	/// </summary>
	/// <returns>The gimmick.</returns>
	private IEnumerator openGimmick()
	{
		//ギミックの強制開放
		mWaitflag = true;
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(gimmickOkSE);
		yield return new WaitForSeconds(0.5f);
		
		if (_ViewOpenAnimation) {
			_ViewOpenAnimation.gameObject.SetActive (true);
		}
		
		mWaitflag = false;

		//ギミック開放後クリアフラグを立てておく
		setFinish (true);

		open(true);
	}
    
	/// <summary>
	/// ギミックが表示された時の処理
	/// ギミック内の入力履歴をリセットする
	/// </summary>
	public override void onActiveParentView()
	{
		base.onActiveParentView();
		// Created lazily here, so Tapped before this view is first shown would hit a null queue.
		if (mInputHistory == null)
		{
			mInputHistory = new Queue<string>(_correctValues.Length);
		}

		mInputHistory.Clear();
	}

	/// <summary>
	/// ギミックの入力状態チェック
	/// 一致していた場合 true 違っていた場合 false
	/// </summary>
	/// <returns>正解 = true 不正解 = false</returns>
	protected virtual bool checkCorrect()
	{
		// Fewer taps than the answer can never match; the loop then walks the queue oldest
		// first.
		if (mInputHistory.Count < _correctValues.Length)
		{
			return false;
		}
		int aIndex = 0;
		foreach (string aInput in this.mInputHistory)
		{
			if (aInput != this._correctValues[aIndex])
			{
				return false;
			}
			aIndex++;
		}
		return true;
	}

	/// <summary>
	/// Debug：入力履歴をデバック表示する
	/// </summary>
	void printDebug()
	{
		string value = string.Empty;
		foreach (string aInput in this.mInputHistory)
		{
			value += aInput;
		}
		Debug.Log(value);
	}
}
