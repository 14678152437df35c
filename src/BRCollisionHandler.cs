using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 衝突処理ハンドラクラス
/// </summary>
public class BRCollisionHandler : MonoBehaviour
{
	/// <summary>
	/// 所持しているBRCollisionCollider参照リスト
	/// </summary>
	protected List<BRCollisionCollider> mColliders;
	/// <summary>
	/// 衝突判定の重なり開始時に働く関数
	/// </summary>
	/// <param name="iCollision">衝突情報</param>
	public virtual void OnCollisionEnter(Collision iCollision)
	{
	}
	/// <summary>
	/// 衝突判定の重なり中に働く関数
	/// </summary>
	/// <param name="iCollision">衝突情報</param>
	public virtual void OnCollisionStay(Collision iCollision)
	{
	}
	/// <summary>
	/// 衝突判定の重なり終了時に働く関数
	/// </summary>
	/// <param name="iCollision">衝突情報</param>
	public virtual void OnCollisionExit(Collision iCollision)
	{
	}
	/// <summary>
	/// 衝突判定の重なり開始時に働く関数
	/// </summary>
	/// <param name="iCollision">衝突情報</param>
	public virtual void OnCollisionEnter2D(Collision2D iCollision)
	{
	}
	/// <summary>
	/// 衝突判定の重なり中に働く関数
	/// </summary>
	/// <param name="iCollision">衝突情報</param>
	public virtual void OnCollisionStay2D(Collision2D iCollision)
	{
	}
	/// <summary>
	/// 衝突判定の重なり終了時に働く関数
	/// </summary>
	/// <param name="iCollision">衝突情報</param>
	public virtual void OnCollisionExit2D(Collision2D iCollision)
	{
	}

	/// <summary>
	/// BRCollisionCollider登録
	/// </summary>
	/// <param name="iCollider">BRCollisionCollider</param>
	public virtual void RegisterCollider(BRCollisionCollider iCollider)
	{
		// The list is created lazily because a child's Awake may register before this handler runs
		// any setup of its own.
		if(this.mColliders == null)
		{
			this.mColliders = new List<BRCollisionCollider>();
		}
		// No duplicate check: the same collider added twice appears twice in the list.
		this.mColliders.Add(iCollider);
	}
	
	/// <summary>
	/// Awake
	/// </summary>
	protected virtual void Awake() 
	{
	}
}
