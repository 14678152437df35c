using UnityEngine;
using System.Collections;

/// <summary>
/// パネルで開ける引き出し
/// </summary>
public class Gimmick_PanelLock : Gimmick_TappedOpenClose
{
	#region additional param for inspector

	// 開く条件のパネルの数字を入れます。	
	public int[] panelCorrect;
		
	// 正解のパネルのボタンです。	
	public PanelObject[] panelObjects;
		
	// パネルを回した時の音	
	public SEList panelChangeSE;

	// 開ける時の音	
	public SEList gimmickOkSE;

	/// <summary>
	/// 表示オブジェクトの親です。
	/// </summary>
	public OpenOtherGimmickAnimation _ViewOpenAnimation;

	#endregion

	/// <summary>
	/// ロックが外れる前の待ち時間フラグ
	/// </summary>
	private bool mWaitflag = false;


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
		// Waiting one frame lets every component finish enabling before the finish state is read,
		// so an already solved drawer opens again when shown.
		yield return null;

		// もしすでにフィニッシュがtrueならopen
		if(isFinish())
		{
			// 開く
			open();
		}
	}

	/// <summary>
	/// タップされた時の処理
	/// Tappedよりオーバライド
	/// </summary>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		// The flag is only true during the one-second unlock effect, so taps then neither open the
		// drawer nor play the lock sound.
		if(mWaitflag)	// ロック解除後、演出時間なら何もしない
		{
			// 何もしない
			return;
		}

		// もしFinishがtrueならば通常のTappedを呼ぶ
		if(isFinish())
		{
			// Tappedの処理を動かす
			base.Tapped(iTapBehaviour);
			return;
		}

		// ロックをしているSE
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.LOCKED_DOOR);
	}

	/// <summary>
	/// パネルボタンがタップされた時の処理
	/// </summary>
	/// <param name="iPanelButtonBroup">I panel button broup.</param>
	public void TappedPanelButton( PanelButtonGroup iPanelButtonBroup)
	{
		// 演出中なら何もしない
		if(mWaitflag)
		{
			return;
		}

		// もしFinishがTrueならば最初に表示させる
		if(isFinish())
		{
			// 開ける時のSEです
			playOpenSE();

			// 開く
			open();
			// Once solved, a panel tap opens the drawer instead of turning a panel.
			return;
		}

		// ボタンタップはこっち
		SoundManager soundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();

		// パネルを１加算させる
		iPanelButtonBroup.incremantIndex();

		// もし正しいならギミック起動
		if(isPanelsCheck())
		{
			// タップ開ける音
			soundManager.PlaySE(gimmickOkSE);

			// gimmickを開く(演出込みで)
			StartCoroutine("openGimmick");
		}else{
			// パネル回す音
			soundManager.PlaySE(panelChangeSE);
		}
	}

	/// <summary>
	/// 演出付きでギミックを開く
	/// </summary>
	/// <returns></returns>
	private IEnumerator openGimmick()
	{
		// Set before the wait so both tap handlers ignore input during the effect; it is cleared
		// before the finish is stored and the drawer opens.
		mWaitflag = true;
		// １秒後に箱の表示等
		yield return new WaitForSeconds(1.0f);

		// 表示される
		if(_ViewOpenAnimation)
		{
			_ViewOpenAnimation.gameObject.SetActive(true);
		}

		mWaitflag = false;

		// SetFinishを入れてから
		setFinish(true);

		// 普通の開ける
		open(true);
	}

	/// <summary>
	/// 全てのパネルをチェックしオープンできるかどうかをチェックする
	/// </summary>
	/// <returns><c>true</c>パネルが正解、<c>false</c>パネルが不正解。</returns>
	private bool isPanelsCheck()
	{
		// Runs over panelObjects, so panelCorrect needs at least as many entries; an empty
		// panelObjects counts as correct.
		for(int i = 0;i < panelObjects.Length; ++i)
		{
			if(panelCorrect[i] != panelObjects[i].getIndex())
			{
				// 該当しない
				return false;
			}
		}
		return true;
	}

	// 親(自分を管理している大きいオブジェクトが表示する時、このメソッドが動く)
	public override void onActiveParentView()
	{
		// The base handling runs first, then the drawer is closed each time the parent view is
		// shown.
		base.onActiveParentView();

		// 閉じる
		close();
	}

}
