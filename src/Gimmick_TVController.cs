using UnityEngine;

/// <summary>
/// Reacts only while the remote is the selected item. The first tap turns it on, and later taps
/// step the channel through 1 to 12.
/// </summary>
public class Gimmick_TVController : GimmickController
{
	#region const

	/// <summary>
	/// tv_cyairu.pngで決まっている。
	/// </summary>
	private const string TV_CONTOLLER_ID = "TVController";

	/// <summary>
	/// 画像パスのフォーマットです。
	/// </summary>
	private const string RESOUCE_SCREEN_PATH_FORMAT = "Gimmicks/TVScreen/TVScreen_";
	
	/// <summary>
	/// 数字をあらわすフォルダです
	/// </summary>
	private const string RESOUCE_NUMBER_PATH_FORMAT = "Gimmicks/TVScreen/Numbers/";
	#endregion



	#region const number param
	/// <summary>
	/// 正解番号リスト(リリース用と第一回用で違うため)	
	/// </summary>
	public int[] channnelNumbers;

	/// <summary>
	///	正解の番号	
	/// </summary>
	private const int CORRECT_NUMBER_RED 	= 1;
	private const int CORRECT_NUMBER_BLUE 	= 6;
	private const int CORRECT_NUMBER_YELLOW 	= 7;
	#endregion
	/// <summary>
	/// スクリーンだしたい場所の子オブジェクト
	/// </summary>
	public Transform screenLocator;

	/// <summary>
	/// チャンネルだしたい場所の子オブジェクト
	/// </summary>
	public Transform channelLocator;

	/// <summary>
	/// テレビのオンオフスイッチ
	/// </summary>
	public Switch tv_switch;

	/// <summary>
	/// チャンネル入力された時の音
	/// </summary>
	public SEList inputedSE;

	/// <summary>
	/// 現在のテレビのチャンネル
	/// </summary>
	private int mChannel;

	/// <summary>
	/// テレビの電源が入っているかどうか
	/// </summary>
	/// <returns><c>true</c>, if switch was gotten, <c>false</c> otherwise.</returns>
	private bool getSwitch()
	{
		return tv_switch.isSwitch();
	}

	/// <summary>
	/// スイッチの切り替え
	/// </summary>
	/// <param name="iIs">If set to <c>true</c> index.</param>
	private void setSitch(bool iIs)
	{
		tv_switch.setSwitch(iIs);
	}



	#region implemented abstract members of GimmickController

	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);

		// 選択アイテムがTVのリモコンならば
		Item currentItem = Menu_ItemSlot.getInstamce().getSelectedItem();
		// With nothing selected or another item selected, the TV stays as it is, though
		// base.Tapped has already run.
		if(currentItem == null 
		   ||currentItem.getStringID() != TV_CONTOLLER_ID)
		{
			// 何もしない
			return ;
		}

		// スイッチボタンによって変更される値がここに入る
		if(getSwitch())	// オンになっていたら
		{
			// 量を１足して、１２を超えたら1に戻る。
			incrementmChannel();
		}else{
			// TVをつける
			setSitch(true);
		}

		// 状態の更新
		updateStatus();

		// 入力した音
		playSE(inputedSE);
	}

	#endregion	// implemented abstract members of GimmickController

	/// <summary>
	/// 状態更新
	/// </summary>
	private void updateStatus()
	{
		// テレビの電源が入っていないならば
		if(!getSwitch())
		{
			////画面を消す
			Destroy(screenLocator.GetChild (0).gameObject);

			// 終了
			return ;
		}

		string path = string.Empty;
		// 正解のチャンネルだったらシーンをだす。
		switch(mChannel)
		{
		// Only these channels get their own screen, e.g. channel 6 loads
		// "Gimmicks/TVScreen/TVScreen_6". Every other channel shows the sandstorm.
		case CORRECT_NUMBER_BLUE:
		case CORRECT_NUMBER_YELLOW:
		case CORRECT_NUMBER_RED:
			path = RESOUCE_SCREEN_PATH_FORMAT + mChannel;
			break;

		default:
			// 正解以外ならば砂嵐
			path = "Gimmicks/TVScreen/TVScreen_SandStorm";
			break;
		}

		// 子であるたくさんのスクリーンを削除する
		if(screenLocator.childCount > 0)
		{
			// Only the first child is removed. Destroy takes effect at the end of the frame, so
			// the old screen is still a child while the new one is added.
			Transform childScreen = screenLocator.GetChild(0);
			Destroy(childScreen.gameObject);
		}

		// Resources.Load gives null when no prefab exists at the path, and Instantiate then fails.
		Transform screenImg_GameObject = (Transform)Instantiate(Resources.Load<Transform>(path));
		screenImg_GameObject.parent = screenLocator;
		screenImg_GameObject.localPosition = Vector3.zero;

		updateStatus_Number();
	}

	#region implemented abstract members of GimmickController

	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate (iFinishedGimmick);

	}

	#endregion


	/// <summary>
	/// Awake()は絶対に初期化呼べ！！！！！！！！！！！！！！要注意
	/// </summary>
	protected override void Awake ()
	{
		// The TV starts off on channel 1, so the first remote tap only turns it on and shows
		// channel 1.
		base.Awake ();


		// 電源を切っておく
		setSitch(false);

		// 初期値は1
		mChannel = 1;
	}

	/// <summary>
	/// チャンネルを増やす
	/// </summary>
	private void incrementmChannel()
	{
		// チャンネルを増やす
		++mChannel;

		// もし１２より大きかったらチャンネルを１に戻す
		if(mChannel > 12)
		{
			// Keeps the channel in 1 to 12, e.g. 12 steps to 13 and wraps to 1.
			mChannel = 1;
		}
	}

	/// <summary>
	/// 数字の更新
	/// </summary>
	private void updateStatus_Number()
	{
		// テレビの電源が入っていないならば
		if(!getSwitch())
		{
			////画面を消す
			Destroy(channelLocator.GetChild (0).gameObject);

			// 終了
			return ;
		}

		// 子であるたくさんのスクリーンを削除する
		if(channelLocator.childCount > 0)
		{
			Transform childScreen = channelLocator.GetChild(0);
			Destroy(childScreen.gameObject);
		}

		// e.g. channel 12 loads "Gimmicks/TVScreen/Numbers/12".
		string path = RESOUCE_NUMBER_PATH_FORMAT + mChannel;
		Transform screenImg_GameObject = (Transform)Instantiate(Resources.Load<Transform>(path));
		screenImg_GameObject.parent = channelLocator;
		screenImg_GameObject.localPosition = Vector3.zero;
	}

}
