using UnityEngine;

/// <summary>
/// Opens once the check item has been used or while it is selected. Otherwise it plays the lock
/// sound.
/// </summary>
public class Gimmick_TappedOpenClose_UseItem : Gimmick_TappedOpenClose
{

	/// <summary>
	/// チェックするアイテムのID(Itemsから取ってくる)
	/// </summary>
	public int checkItemID;

	/// <summary>
	/// 開かない時の音
	/// </summary>
	public SEList lockSE;
	
	/// <summary>
	/// アイテム使用時の音
	/// </summary>
	public SEList useItemSE;


	#region override functions
	
	/// <summary>
	/// Tapped this instance.
	/// </summary>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		if(!isUnlocked())
		{
			playSE(lockSE);
			return ;
		}

		// Plays on every unlocked tap, including when the object is already open.
		playSE(useItemSE);
		base.Tapped(iTapBehaviour);
	}
	#endregion
	

	/// <summary>
	/// 開けられるかどうか
	/// </summary>
	/// <returns><c>true</c>, if event trigger was ised, <c>false</c> otherwise.</returns>
	private bool isUnlocked()
	{
		if(isUsedCheckItem())
		{
			return true;
		}

		if(isOpenLock())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 確認するアイテムが使われる
	/// </summary>
	/// <returns><c>true</c>, if event trigger was ised, <c>false</c> otherwise.</returns>
	private bool isUsedCheckItem()
	{
		// とってくる
		Item checkItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem(checkItemID);

		if(checkItem == null)
		{
			// An ID that gives no item counts as used, so the object opens with no item.
			return true;
		}

		// checkItemが使用済みかどうか
		return checkItem.isUsed();
	}

	/// <summary>
	/// 鍵で開ける
	/// </summary>
	/// <returns><c>true</c>, if hook wass used, <c>false</c> otherwise.</returns>
	private bool isOpenLock()
	{
		return isSelectItem(SingletonMonoBehaviour<Items>.GetInstance().GetItem(checkItemID)
		                    ,true);
	}

	/// <summary>
	/// Always starts closed after base.Awake, whatever its earlier state.
	/// </summary>
	protected override void Awake ()
	{
		base.Awake ();	// ギミック起動チェック

		//初期は閉じるようになってます
		close();

	}
}
