/*
 * Forwards every tap event it receives (down, up, tap and press) to the nearest BRMenu on itself
 * or an ancestor, after the base ButtonGroup handling. The menu found is cached; while none is
 * known, each event retries the search, and if it still fails the event is logged and dropped.
 */
using UnityEngine;

public class MenuButtonGroup : ButtonGroup {
	private BRMenu mMenu;

	// override---------------------------------------------------------------
	public override void TapDown(TapBehaviour iTapBehaviour) {
		base.TapDown(iTapBehaviour);

		// Retrying here covers a group that was placed under its menu after Awake ran.
		if(!mMenu) {
			SetMenu();
		}
		if(!mMenu) {
			Debug.Log("nothing parent menu");
			return;
		}
		mMenu.OnButtonActionHandler(this);
	}
	
	public override void TapUp(TapBehaviour iTapBehaviour) {
		base.TapUp(iTapBehaviour);

		if(!mMenu) {
			SetMenu();
		}
		if(!mMenu) {
			Debug.Log("nothing parent menu");
			return;
		}
		mMenu.OnButtonActionHandler(this);
	}

	public override void Tapped(TapBehaviour iTapBehaviour) {
		base.Tapped(iTapBehaviour);
		if(!mMenu) {
			SetMenu();
		}
		if(!mMenu) {
			Debug.Log("nothing parent menu");
			return;
		}
		mMenu.OnButtonActionHandler(this);
	}
	public override void TapPress(TapBehaviour iTapBehaviour) {
		base.TapPress(iTapBehaviour);
		if(!mMenu) {
			SetMenu();
		}
		if(!mMenu) {
			Debug.Log("nothing parent menu");
			return;
		}
		mMenu.OnButtonActionHandler(this);
	}
	// ------------------------------------------------------------------------

	// setter------------------------------------------------------------------

	// ↑に定義されているメニューを親の中から探して設定する
	public void SetMenu() {
		
		// Starts at this object, then climbs; for a button under a panel under a menu, the menu is
		// found on the third step. If no ancestor has one, mMenu ends null.
		for(Transform lParent_ = transform; lParent_ != null; lParent_ = lParent_.parent) {
			
			mMenu = lParent_.GetComponent<BRMenu>();
			if(mMenu != null) {
				break;
			}
		}
	}
	/// <summary>
	/// Lets a caller assign the menu directly; the lazy lookups in the tap handlers only run while
	/// mMenu is null, so this choice is kept.
	/// </summary>
	public void SetMenu(BRMenu iMenu) {
		mMenu = iMenu;
	}
	//---------------------------------------------------------------------

	protected override void Awake() {
		base.Awake();
		mMenu = null;
		SetMenu();
	}
}
