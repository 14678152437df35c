/*
 * Receives button group events from item windows after base BRMenu handling and acts only on
 * groups that carry a UI_ItemIcon, choosing the action by the item's string id. A card key swap
 * removes the shown item from its slot, adds the counterpart item, reopens the item window on it
 * and clears the slot selection. Awake keeps the first instance as the singleton and caches Items,
 * Menu_ItemSlot and UIWindowManager, so Menu_ItemSlot must already be set up by then.
 */
using UnityEngine;

/// <summary>
/// Singleton handler for taps inside item detail windows; card keys flip between a front item and a
/// "_Reverse" item, and the photo frame takes the selected photo piece.
/// </summary>
public class Menu_ItemWindow : BRMenu {

	private const string PANEL_ID_BLUE = "Panel_Blue";
	private const string PANEL_ID_RED = "Panel_Red";
	private const string PANEL_ID_YELLOW = "Panel_Yellow";
	private const string PANEL_ID_GREEN = "Panel_Green";
	private const string PANEL_ID_ORANGE = "Panel_Orange";
	private const string PANEL_ID_PURPLE = "Panel_Purple";

	private static Menu_ItemWindow sInstance;

	private Items mItems;
	private Menu_ItemSlot mMenu_ItemSlot;
	private UIWindowManager mUIWindouManager;

	public static Menu_ItemWindow getInstamce() {
		return sInstance;
	}

	public override void OnButtonActionHandler(ButtonGroup iButtonGroup) {
		
		base.OnButtonActionHandler(iButtonGroup);

		UI_ItemIcon lWindowItem_ = iButtonGroup.GetComponent<UI_ItemIcon>();
		if(lWindowItem_) {

			tappedUIItemAction(iButtonGroup, lWindowItem_);
		}
	}

	private void tappedUIItemAction(ButtonGroup iButtonGroup, UI_ItemIcon iWindowItem) {

		Item lItem_ = iWindowItem.GetItem();
		Debug.Log(lItem_.getStringID());
		// Ids not listed here are ignored.
		switch (lItem_.getStringID()) {
			case "CardKey01":
                tapped_CardKey(lItem_);
                break;
            case "CardKey02":
                tapped_CardKey(lItem_);
                break;
			case "CardKey03":
                tapped_CardKey(lItem_);
				break;
			case "CardKey01_Reverse":
				tapped_CardKey_Reverse(lItem_);
				break;
			case "CardKey02_Reverse":
				tapped_CardKey_Reverse(lItem_);
				break;
			case "CardKey03_Reverse":
				tapped_CardKey_Reverse(lItem_);
				break;
			case "PhotoFrame":
				tapped_PhotoFrame(iButtonGroup as DialogUI_PhotoFrame);
				break;
		}
	}

	// The selected photo piece is used on the frame, which then shows it.
	private void tapped_PhotoFrame(DialogUI_PhotoFrame iPhotoFrame) {
		Item lPart_ = mMenu_ItemSlot.getSelectedItem();
		// Any other selected item, or no selection, leaves the frame unchanged.
		if(lPart_ == null || (lPart_.getStringID() != "PhotoParts_Left" && lPart_.getStringID() != "PhotoParts_Right")) {
			return;
		}
		// useSelectItem also takes the piece out of its slot once the piece reports it is used up.
		mMenu_ItemSlot.useSelectItem();
		SoundManager.GetInstance().PlaySE(SEList.ADD_PHOTO_PARTS);
		iPhotoFrame.updateStatus();
	}

    private void tapped_CardKey(Item iWindowItem) {
		iWindowItem.setUserCount(-1);

        string lFromItemID_ = iWindowItem.getStringID();
        // For example CardKey02 becomes CardKey02_Reverse.
        replaceItem(iWindowItem, lFromItemID_ + "_Reverse");
    }
    
	private void tapped_CardKey_Reverse(Item iWindowItem) {
		iWindowItem.setUserCount(-1);

		string lFromItemID_ = iWindowItem.getStringID();
		// For example CardKey02_Reverse becomes CardKey02 again.
		string lToItemID_ = lFromItemID_.Replace("_Reverse", string.Empty);

		replaceItem(iWindowItem, lToItemID_);
	}

	// エディット------------------------------------------------------------
	private void useItem(Item iTargetItem, Item iUseItem) {
	}
	// 操作したアイテムの差し替え・差し替え後のアイテムを追加したい場合("Replace")
	private void replaceItem(Item iFromeItem, string iToItemID) {
		replaceItem(iFromeItem, mItems.GetItem(iToItemID));
	}
	private void replaceItem(Item iFromeItem, Item iToItem) {
		// Removal frees the old slot first, so in acquisition order the new item can take that
		// same slot: with slots 1 and 2 full and the key in slot 3, the counterpart lands in slot
		// 3.
		mMenu_ItemSlot.removeItem(iFromeItem);
		addItem(iToItem);
	}
    private void replaceMixItem(string iToItemID, Item iDialogSelectedItem, Item iUserSelectedItem)
    {
        replaceMixItem(mItems.GetItem(iToItemID), iDialogSelectedItem, iUserSelectedItem);
    }
    private void replaceMixItem(Item iToItem, Item iDialogSelectedItem, Item iUserSelectedItem)
    {
        mMenu_ItemSlot.removeItem(iDialogSelectedItem);
        mMenu_ItemSlot.removeItem(iUserSelectedItem);
        addItem(iToItem);
    }

	private void addItem(Item iAddItem) {
		mMenu_ItemSlot.addItem(iAddItem);
		mUIWindouManager.openItemWindow(gameObject, Vector3.zero, iAddItem ,0f);
		// Clearing the selection afterwards leaves no slot framed after the swap.
		mMenu_ItemSlot.releaseSelectSlot();
	}
	//-------------------------------------------------------------------------

	private void Awake() {

		// A later duplicate destroys itself and skips caching, leaving the first instance active.
		if(!setupSingleton()) {
			return;
		}

		mItems = Items.GetInstance();
		mMenu_ItemSlot = Menu_ItemSlot.getInstamce();
		mUIWindouManager = UIWindowManager.GetInstance();
	}

	private bool setupSingleton() {
		if(sInstance) {
			Destroy(gameObject);
			return false;
		} else {
			sInstance = this;

			return true;
		}
	}
}
