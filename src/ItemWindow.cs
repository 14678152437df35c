/*
 * Displays one item as an instantiated icon prefab under dialogUILocator, with a text box that
 * stays hidden until showMessage is called. Closing moves the window from its current position
 * toward the inventory slot that holds the item over 0.1 seconds, or closes it in place with no
 * transition when no slot holds it.
 */
using UnityEngine;

public class ItemWindow : UIWindow {

	private const float TRANSITION_TIME			 = 0.1f;

	public TextBox _textBox;
	public Transform dialogUILocator;

	private UI_ItemIcon mItemIcon;
	
	public Item getDialogItem() {
		
		// Needs an icon from a previous open, since mItemIcon is only set by setItemIcon.
		return mItemIcon.GetData<Item>();
	}
	
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iMoveFrom, Vector3 iMoveTo, float iTime, Item iItem) {

		// The message box is hidden on each open, so text from an earlier showMessage does not
		// carry over.
		_textBox.gameObject.SetActive(false);
		setItemIcon(iItem);
		base.open(iResumeObject, iReactionType,iMoveFrom, iMoveTo, iTime);
	}
	
	override public void close() {
		close(getDialogItem());
	}
	
	public void close(Item iItem) {
		
		// Looks up the slot by item reference; an item no longer in the inventory yields null and
		// takes the in-place branch below.
		ItemSlot lTargetSlot_ = Menu_ItemSlot.getInstamce().getItemSlot(iItem);
		
		if(lTargetSlot_ == null) {
			base.close(transform.position, transform.position, 0f);
		} else {
			base.close(transform.position, lTargetSlot_.transform.position, TRANSITION_TIME);
		}
	}
	
	public void showMessage(string iMessage) {
		_textBox.gameObject.SetActive(true);
		_textBox.draw(iMessage);
	}

	protected override void Awake() {
		base.Awake();
	}

	private void setItemIcon(Item iItem) {
		// Destroys the previous icon first, so only one icon exists under the locator.
		if(mItemIcon) {
			Destroy(mItemIcon.gameObject);
		}

		UI_ItemIcon lDialogPrefab_ = iItem.GetWindowUIResource<UI_ItemIcon>();
		mItemIcon = Instantiate(lDialogPrefab_) as UI_ItemIcon;
		mItemIcon.transform.parent = dialogUILocator;
		// Zero position and unit scale place the icon exactly on the locator whatever transform
		// the prefab was saved with.
		mItemIcon.transform.localPosition = Vector3.zero;
		mItemIcon.transform.localScale = Vector3.one;
		mItemIcon.SetItem(iItem);

		lDialogPrefab_ = null;
		Resources.UnloadAsset(lDialogPrefab_);
	}
}
