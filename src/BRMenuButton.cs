using UnityEngine;

/// <summary>
/// リアクションボタンクラス
/// </summary>
public class BRMenuButton : TapBehaviour
{
	/// <summary>
	/// 反応タイプ
	/// </summary>
	public enum ReactionType
	{
		/// <summary>
		/// タップ反応
		/// </summary>
		TAP = 0,
		/// <summary>
		/// タップ押下反応
		/// </summary>
		DOWN,
		/// <summary>
		/// タップ話し反応 
		/// </summary>
		UP,
		/// <summary>
		/// 押しっぱなし反応
		/// </summary>
		PRESS
	}

	/// <summary>
	/// 反応タイプ
	/// </summary>
	public ReactionType reactionType;
	
	/// <summary>
	/// 親Menu
	/// </summary>
	private BRMenu mMenu;

	/// <summary>
	/// タップ押下呼出し
	/// </summary>
	/// <param name="hit">当たり情報</param>
	public override void TapDown(ref RaycastHit hit)
	{
		// The base tap handling always runs first; only the event matching reactionType is
		// forwarded to the menu.
		base.TapDown(ref hit);
		if(this.reactionType != ReactionType.DOWN)
		{
			return;
		}
		// UnityEngine.Object's bool conversion treats destroyed objects as false, so a menu
		// destroyed since Awake triggers a fresh lookup up the parent chain.
		if(this.mMenu == false)
		{
			this.SetMenu();
		}
		// This is checked again after the lookup, because no BRMenu may exist among the ancestors.
		if(this.mMenu == false)
		{
			Debug.Log("nothing parent menu",this);
			return;
		}
		this.mMenu.OnButtonActionHandler(this);
	}
	
	/// <summary>
	/// タップ話し呼出し
	/// </summary>
	/// <param name="hit">当たり情報</param>
	public override void TapUp(ref RaycastHit hit)
	{
		base.TapUp(ref hit);
		if(this.reactionType != ReactionType.UP)
		{
			return;
		}
		if(this.mMenu == false)
		{
			this.SetMenu();
		}
		if(this.mMenu == false)
		{
			Debug.Log("nothing parent menu",this);
			return;
		}
		this.mMenu.OnButtonActionHandler(this);
	}
	
	/// <summary>
	/// タップ呼出し
	/// </summary>
	/// <param name="hit">当たり情報</param>
	public override void Tapped(ref RaycastHit hit)
	{
		base.Tapped(ref hit);
		if(this.reactionType != ReactionType.TAP)
		{
			return;
		}
		if(this.mMenu == false)
		{
			this.SetMenu();
		}
		if(this.mMenu == false)
		{
			Debug.Log("nothing parent menu",this);
			return;
		}
		this.mMenu.OnButtonActionHandler(this);
	}
	
	/// <summary>
	/// 押しっぱなし呼出し
	/// </summary>
	/// <param name="hit">当たり情報</param>
	public override void TapPress(ref RaycastHit hit)
	{
		base.TapPress(ref hit);
		if(this.reactionType != ReactionType.PRESS)
		{
			return;
		}
		if(this.mMenu == false)
		{
			this.SetMenu();
		}
		if(this.mMenu == false)
		{
			Debug.Log("nothing parent menu",this);
			return;
		}
		this.mMenu.OnButtonActionHandler(this);
	}
	
	/// <summary>
	/// メニューのセット
	/// </summary>
	public void SetMenu()
	{
		// The search starts at this object itself, so a BRMenu on the button's own GameObject
		// takes precedence over any parent menu.
		for(Transform sTransform = this.transform; sTransform != null; sTransform = sTransform.parent)
		{
			this.mMenu = sTransform.GetComponent<BRMenu>();
			if(this.mMenu != null)
			{
				break;
			}
		}
	}
	/// <summary>
	/// メニューのセット
	/// </summary>
	/// <param name="iMenu">メニュー</param>
	public void SetMenu(BRMenu iMenu)
	{
		this.mMenu = iMenu;
	}
	
	/// <summary>
	/// Awake
	/// </summary>
	protected override void Awake () 
	{
		// Base Awake runs first, and then the menu is resolved once so that later taps usually
		// skip the parent walk.
		base.Awake ();
		this.mMenu = null;
		this.SetMenu();
	}

}
