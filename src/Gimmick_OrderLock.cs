/*
 * An ordered-sequence lock. Tapped object names go into a queue capped at the answer length, with
 * the oldest name dropped when it is full. The last N taps are therefore compared in tap order
 * with _correctValues. A full match plays the OK sound, blocks input for half a second, then sets
 * the finished flag and opens the gimmick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gimmick_OrderLock : Gimmick_OpenClose
{
	[Header("正解")]
	public string[] _correctValues;

	public SEList panelTapSE;

	public SEList gimmickOkSE;


    //INPUTが動的配列なので、利便性を考え、キューを使用
    private Queue<string> mInputHistory;

    //クリアSEなどで入力をキャンセルする時用のフラグ
    private bool mWaitflag;

    /// <summary>
    /// Returns the history as an array, oldest tap first.
    /// </summary>
    public string[] getInputedHistoryValue()
    {
        return mInputHistory.ToArray();
    }

    /// <summary>
    /// タップを受け取る
    /// 入力した値をキューにため
    /// 正解か探る
    /// </summary>
    /// <param name="iTapBehaviour"></param>
    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        if (mWaitflag) { return; }
		if (isFinish())
			return;

			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(panelTapSE);
        // Sliding window example: answer A,B,C and taps X,A,B,C; the fourth tap drops X, leaving
        // A,B,C, which matches.
        if (mInputHistory.Count >= _correctValues.Length)
        {
            mInputHistory.Dequeue();
        }
        mInputHistory.Enqueue(iTapBehaviour.name);

        if (checkCorrect())
        {
            StartCoroutine("openGimmick");
        }
    }

    private IEnumerator openGimmick()
    {
		//ギミックの強制開放
        mWaitflag = true;
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(gimmickOkSE);
        yield return new WaitForSeconds(0.5f);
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
		// The queue is created on first display, so Tapped relies on onActiveParentView having
		// run; later displays only clear it.
		if (mInputHistory == null)
		{
			mInputHistory = new Queue<string>(_correctValues.Length);
		}

		mInputHistory.Clear();
		// A lock solved in an earlier run shows open again.
		if (isFinish()) open();
	}


    /// <summary>
    /// ギミックの入力状態チェック
    /// 一致していた場合 true 違っていた場合 false
	/// 正解した場合は、ゲームクリア処理に移行
    /// </summary>
    /// <returns></returns>
    protected virtual bool checkCorrect()
    {
        // Fewer entries than the answer cannot match; the loop walks the queue oldest first
        // against answer index 0 upward.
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
