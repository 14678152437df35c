using UnityEngine;

/// <summary>
/// Collider報告クラス
/// </summary>
public class BRCollisionCollider : MonoBehaviour 
{
	/// <summary>
	/// コントロール
	/// </summary>
	private BRCollisionHandler mController;
	/// <summary>
	/// セットアップ
	/// </summary>
	public void setup()
	{
		// Walks from this object up through its parents and binds to the nearest
		// BRCollisionHandler, so a handler on this same object wins over one higher up. If none is
		// found, mController stays null and all collision events are dropped.
		for(Transform sTransform = this.transform; sTransform != null; sTransform = sTransform.parent)
		{
			this.mController = sTransform.GetComponent<BRCollisionHandler>();
			if(this.mController != null)
			{
				// Registration happens once per setup call, and RegisterCollider does not check
				// for duplicates, so calling setup again adds this collider to the handler's list
				// a second time.
				this.mController.RegisterCollider(this);
				break;
			}
		}
	}
	/// <summary>
	/// Awake
	/// </summary>
	void Awake() 
	{
		// Cleared before the search so that a failed lookup leaves null rather than a handler from
		// an earlier binding.
		this.mController = null;
		setup ();
	}
	/// <summary>
	/// OnCollisionEnter
	/// </summary>
	/// <param name="iCollider">衝突したCollider</param>
	void OnCollisionEnter(Collision iCollider)
	{
		// Unity sends collision messages to the object that owns the collider; without a handler
		// in the parent chain they are ignored here rather than forwarded.
		if(this.mController == null)
		{
			return;
		}
		this.mController.OnCollisionEnter(iCollider);
	}
	/// <summary>
	/// OnCollisionStay
	/// </summary>
	/// <param name="iCollider">衝突したCollider</param>
	void OnCollisionStay(Collision iCollider)
	{
		if(this.mController == null)
		{
			return;
		}
		this.mController.OnCollisionStay(iCollider);
	}
	/// <summary>
	/// OnCollisionExit
	/// </summary>
	/// <param name="iCollider">衝突したCollider</param>
	void OnCollisionExit(Collision iCollider)
	{
		if(this.mController == null)
		{
			return;
		}
		this.mController.OnCollisionExit(iCollider);
	}
	
	/// <summary>
	/// OnCollisionEnter2D
	/// </summary>
	/// <param name="iCollider">衝突したCollider</param>
	void OnCollisionEnter2D(Collision2D iCollider)
	{
		if(this.mController == null)
		{
			return;
		}
		this.mController.OnCollisionEnter2D(iCollider);
	}
	/// <summary>
	/// OnCollisionStay2D
	/// </summary>
	/// <param name="iCollider">衝突したCollider</param>
	void OnCollisionStay2D(Collision2D iCollider)
	{
		if(this.mController == null)
		{
			return;
		}
		this.mController.OnCollisionStay2D(iCollider);
	}
	/// <summary>
	/// OnCollisionExit2D
	/// </summary>
	/// <param name="iCollider">衝突したCollider</param>
	void OnCollisionExit2D(Collision2D iCollider)
	{
		if(this.mController == null)
		{
			return;
		}
		this.mController.OnCollisionExit2D(iCollider);
	}
}
