using UnityEngine;

/// <summary>
/// Finishes when tapped with the key item selected, then removes its own object.
/// </summary>
public class Gimmick_UseItem : GimmickController
{
	/// <summary>
	/// 使用するアイテムのID
	/// </summary>
	public int useItemID;

	/// <summary>
	/// タップした時のコメント(""ならば不明)
	/// </summary>
	public string tappedComment;

	/// <summary>
	///　アイテム使用時のコメント
	/// </summary>
	public string itemUseComment;

	/// <summary>
	///　アイテム使用時の音
	/// </summary>
	public SEList usedItemSE;

	/// <summary>
	/// 使用出来ないアイテムが選択されていた時の音(お試しで)
	/// </summary>
	public SEList unUsedItemSE;

	/// <summary>
	/// 使用したアイテムを削除するフラグ
	/// </summary>
	public bool isUseItemDelete = true;

	private Gimmick mGimmick;

	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);

		// share variableからとってくる
		GimmickManager singletonGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();

		// キーアイテムが
		if(singletonGimmickManager.isSelectedKeyItem(useItemID,isUseItemDelete))
		{
			// ギミックが使えました
			playSE(usedItemSE);

			// ギミックを起動済み(Finish)
			mGimmick.setFinish(true);

			// Removed after use so it cannot be tapped again. Awake also removes it whenever it
			// wakes already finished.
			Destroy(gameObject);
		}else{
			// ギミックを使えませんでした。
			playSE(unUsedItemSE);

			// コメントが入っていたら、コメント欄をひだす
			if (tappedComment != string.Empty) {
				SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(gameObject, tappedComment);
			}
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	protected override void Awake()
	{
		// Read before base.Awake. A finished gimmick destroys the object and returns, so
		// base.Awake never runs for it.
		mGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);

		// すでに起動されている場合は削除する
		if(mGimmick.isFinish())
		{
			Destroy(this.gameObject);
			return;
		}
		base.Awake ();
	}
}
