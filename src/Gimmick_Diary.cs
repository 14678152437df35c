/*
 * A number-code lock. Each tapped button's name is parsed as an integer and shown on the next
 * panel. Once every panel is filled, the panel values are compared in order with _correctValues. A
 * match plays the OK sound, blocks input for half a second, then marks the gimmick finished and
 * opens it. A mismatch plays the NG sound and, after the same wait, clears the panels through
 * onActiveParentView.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Gimmick_Diary : Gimmick_OpenClose
{
    /// <summary>
    /// 入力した結果を示すパネル
    /// </summary>
    public PanelObject[] _InputedPanels;

    //---SetData ここから---

    /// <summary>
    /// 正解
    /// </summary>
    [Header("正解")]
    public int[] _correctValues;


	//---SEList ここから---
	public SEList panelTapSE;

	public SEList inputNgSE;

	public SEList gimmickOkSE;
	
	//---SEList ここまで---



    //---SetData ここまで---

    /// <summary>
    /// 今、入力している数
    /// </summary>
    private int mInputCount;


    /// <summary>
    /// クリアSEなどで入力をキャンセルする時用のフラグ
    /// </summary>
    private bool mWaitflag;

    /// <summary>
    /// 数字の入力を受け取る
    /// </summary>
    /// <param name="iTapBehaviour"></param>
    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        // mWaitflag blocks taps during the 0.5 s delay after a correct or wrong code.
        if (mWaitflag) return;
		if (isFinish())
			return;
		
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(panelTapSE);
        //入力した数値をパネルにセットする
        _InputedPanels[mInputCount].setIndex(int.Parse(iTapBehaviour.name));
        mInputCount++;

        if (checkCorrect())
        {
            //正解ならオープン処理へ
            StartCoroutine("openGimmick");
        }
    }

    /// <summary>
    /// ギミックオープン演出
    /// </summary>
    /// <returns></returns>
    IEnumerator openGimmick()
    {
        mWaitflag = true;
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(gimmickOkSE);
        yield return new WaitForSeconds(0.5f);

        mWaitflag = false;

		//ギミック開放後クリアフラグを立てておく
		setFinish (true);

		open(true);
    }

    /// <summary>
    /// 表示された時
    /// </summary>
    public override void onActiveParentView()
    {
        base.onActiveParentView();
		// A finished diary opens straight away and returns before its panels are reset.
		if (isFinish())
		{
			open();
			return;
		}

		close();
        for (int i = 0; i < _InputedPanels.Length; i++)
        {
            _InputedPanels[i].setIndex(10);
        }
        mInputCount = 0;
    }

    /// <summary>
    /// 入力された結果が一致していたらTrue
    /// </summary>
    /// <returns></returns>
    protected virtual bool checkCorrect()
    {
        // A result needs as many taps as there are panels; _correctValues must be at least that
        // long for the loop below.
        if (mInputCount < _InputedPanels.Length)
        {
            return false;
        }

        for (int i = 0; i < _InputedPanels.Length; i++)
        {
            if (_InputedPanels[i].getIndex() != _correctValues[i])
            {
                //間違っていたらやり直し
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(inputNgSE);
                // resetPanel blocks input for 0.5 s, then reruns onActiveParentView to reset the
                // panels and the tap count.
                StartCoroutine("resetPanel");
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 不正解時に少し待ってから入力のリトライをさせるために使っている
    /// </summary>
    /// <returns></returns>
    IEnumerator resetPanel()
    {
        mWaitflag = true;

        yield return new WaitForSeconds(0.5f);
        mWaitflag = false;

        onActiveParentView();
    }
}
