/*
 * Runs the inventory bar as a singleton: Awake creates slotNum slots with ids 1 to slotNum under
 * itemSlotsRoot, then registers with SaveData and loads. A tap on a slot icon selects it, and a
 * second tap on the selected slot opens or closes its item window through UIWindowManager. New
 * items go to the first empty slot in ACQUISITION_ORDER mode, or to the slot id the item names in
 * the other mode. Each slot's item string id is saved under its own category, and filling or
 * emptying the last slot switches the root's scale between 0.84 and 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Menu_ItemSlot : BRMenu , ISaveLoad {
	
	private const string SAVE_KEY					= "MENU_ITEMSLOT";
	/// <summary>
	/// With this format, slot 7 is saved under the category MENU_ITEMSLOT_007.
	/// </summary>
	private const string PREFIX_FORMAT				 = "{0:000}";
	private const string KEY_ITEM             		 = "Item";
	
	public enum SortMode {
		ACQUISITION_ORDER,
		ID_SETTING_ORDER
	}

	[Serializable] private class ItemSlotDictionary : Dictionary<int, ItemSlot> {
	}

	public SortMode sortMode;

	public Transform itemSlotsRoot;
	public Transform selectFrame;
	public int slotNum				 		= 1;
	public float slotSpace			 		= 10f;
	/// <summary>
	/// When true, adding to an occupied slot replaces its item instead of refusing.
	/// </summary>
	public bool itemSet_ForceMode			 = true;
	
	private static Menu_ItemSlot sInstance;

	private ItemSlotDictionary mItemSlotDictionary; // key:slot id / value:item slot
	private Items mItems;
	private ItemSlot mSelectedItemSlot;
	private UIWindowManager mUIWindowManager;
	

	void ISaveLoad.save (SaveData iSaveData) {
		
		
		foreach (var lItemSlot_ in mItemSlotDictionary.Values) {
			string lCategory_ = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, lItemSlot_.getID());
			
			var lItem_ = lItemSlot_.getItem();
			// Empty slots are saved as an empty string, which load treats as no item.
			string lValue_ = lItem_ != null ? lItem_.getStringID() : string.Empty;

			iSaveData.set(lCategory_, KEY_ITEM, lValue_);
		}
	}
	
	void ISaveLoad.load (SaveData iSaveData) {

		foreach (var lItemSlot_ in mItemSlotDictionary.Values) {

			string lCategory_ = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, lItemSlot_.getID());

			string lValue_ = iSaveData.get(lCategory_, KEY_ITEM, string.Empty);

			// An empty or unknown id gives null here, so the slot is left as it was.
			var lItem_ = mItems.GetItem(lValue_);
			if(lItem_ != null) {
				lItemSlot_.setItem(iSaveData.get(lCategory_, KEY_ITEM, string.Empty));

				// Restoring an item into the last slot also restores the shrunken bar scale,
				// matching setItem_AcquisitionOrderMode.
				if(lItemSlot_.getID() == mItemSlotDictionary.Count) {
					itemSlotsRoot.transform.localScale = new Vector3(0.84f, 0.84f, 1f);
				}
			}
		}
	}

	public static Menu_ItemSlot getInstamce() {
		return sInstance;
	}
	
	public ItemSlot getItemSlot(int iID) {
		// Slot ids run from 1 to slotNum; any other id gives null.
		return mItemSlotDictionary.ContainsKey(iID) ? mItemSlotDictionary[iID] : null;
	}
	public Item getSelectedItem() {
		
		if(!mSelectedItemSlot) {
			return null;
		}
		
		return mSelectedItemSlot.getItem();
	}
	public bool isSelectedItem(Item iItem) {
		
		// A null item never counts as selected, even when nothing is selected and getSelectedItem
		// also returns null.
		return iItem != null && iItem == getSelectedItem();
	}

	// override
	override public void OnButtonActionHandler(BRMenuButton iButton) { // これをButtonGroupに変更できなかった…
		
		// Only a slot's icon button is handled, and its parent must carry the ItemSlot.
		if(iButton.name != "Icon") {
			return;
		}
		
		ItemSlot lTappedSlot_ = iButton.transform.parent.GetComponent<ItemSlot>();
		if(!lTappedSlot_) {
			return;
		}
		
		Item lSelectItem_ = lTappedSlot_.getItem();
		// A tap on the already selected filled slot toggles its item window: it closes and
		// deselects when that item is showing, otherwise opens it from the slot's position. A
		// first tap on another filled slot only selects it.
		if(lSelectItem_ != null && mSelectedItemSlot == lTappedSlot_) {
			if(mUIWindowManager.isOpen() && mUIWindowManager.getItemWindowItem() == lSelectItem_) {

				mUIWindowManager.close();
				releaseSelectSlot();
			} else {
				mUIWindowManager.openItemWindow(gameObject, lTappedSlot_.transform.position, lSelectItem_);
			}
		} else if(lSelectItem_ != null) {
			setSelectSlot(lTappedSlot_);
		} else {
			releaseSelectSlot();
		}
	}
	
	// これはこちらから呼び出す必要があるね
	public bool useSelectItem() {
		
		// Returns false with nothing selected; otherwise returns true even when the item is not
		// yet used up.
		Item lItem_ = getSelectedItem();
		if(lItem_ == null) {
			return false;
		}
		
		lItem_.use();
		
		// Only a used-up item leaves its slot; the selection is cleared first.
		if(lItem_.isUseFinish()) {
			releaseSelectSlot();
			removeItem(lItem_);
		}

		return true;
	}

	public int getItemCount()
	{
		int count = 0;
		foreach (var kvp in mItemSlotDictionary)
		{
			if( kvp.Value.getItem() != null) {
				count ++;
			}
		}
		return count;
	}

	public void setSelectSlot(ItemSlot iSlot) {
		
		mSelectedItemSlot = iSlot;
		selectFrame.gameObject.SetActive(true);
		// Places the frame over the slot, one unit along negative z from it; iSlot must not be
		// null.
		selectFrame.position = iSlot.transform.position + Vector3.back;
	}
	public void releaseSelectSlot() {
		
		mSelectedItemSlot = null;
		selectFrame.gameObject.SetActive(false);
	}

	// ---------------------------------------------------------------------

	// こっちは取得順モードで設定するよ
	public void addItem(int iItemID) {
		addItem(mItems.GetItem(iItemID));
	}
	public void addItem(string iItemID) {
		addItem(mItems.GetItem(iItemID));
	}
	public void addItem(Item iItem) {
		
		if(sortMode == SortMode.ACQUISITION_ORDER) {
			setItem_AcquisitionOrderMode(iItem);
		} else {
			// In the slot-id mode the item picks its own slot through getSlotID; iItem must not be
			// null here.
			addItem(iItem , iItem.getSlotID());
		}
	}
	
	// こっちはアイテムのスロット番号を取りに行って、条件を満たせば(スロットが空かったら)セットするよ
	public void addItem(string iItemID, int iSlotID) {
		addItem(mItems.GetItem(iItemID), getItemSlot(iSlotID));
	}
	public void addItem(Item iItem, int iSlotID) {
		addItem(iItem, getItemSlot(iSlotID));
	}
	public void addItem(Item iItem, ItemSlot iSlot) {
		addItem(iItem, iSlot, itemSet_ForceMode);
	}
	public void addItem(Item iItem, ItemSlot iSlot, bool iForce) {

		// With iForce false, an occupied slot keeps its item and the call only logs. iSlot must
		// not be null, so an unknown slot id passed to the overloads above fails here.
		if(!iForce && iSlot.getItem() != null) {
			Debug.Log("Slot is already used");
			return;
		}

		iSlot.setItem(iItem);

		AnalyticsWrapper.analyticsTrackEvent(iItem.getStringID(), "ADD ITEM");
	}

	// ---------------------------------------------------------------------
	// removeItem

	public void removeItem(int iSlotID) {
		// The dictionary indexer throws KeyNotFoundException for an id with no slot, unlike
		// getItemSlot(int).
		removeItem(mItemSlotDictionary[iSlotID]);
	}
	public void removeItem(ItemSlot iSlot) {
		iSlot.removeItem();
	}
	public int removeItem(string iKeyItem) {
		return removeItem(mItems.GetItem(iKeyItem));
	}
	public int removeItem(Item iKeyItem) {
		
		// Returns 0 for a null item, an item in no slot, or a slot with id 0; otherwise the id of
		// the emptied slot.
		if(iKeyItem == null) {
			return 0;
		}
		ItemSlot lItemSlot_ = getItemSlot(iKeyItem);
		if(lItemSlot_ == null) {
			return 0;
		}
		if(lItemSlot_.getID() == 0) {
			return 0;
		}
		// Clearing the selection first keeps the frame from staying on an emptied slot.
		if(getSelectedItem() == iKeyItem) {
			releaseSelectSlot();
		}

		lItemSlot_.removeItem();

		//最後のアイテムを消した時は ベルトコンベアが出る
		if(lItemSlot_.getID() == mItemSlotDictionary.Count) {
			// With eight slots, emptying slot 8 brings the bar back to scale 1.
			itemSlotsRoot.transform.localScale = new Vector3(1f, 1f, 1f);
		}

		return lItemSlot_.getID();
	}

	// ---------------------------------------------------------------------
	
	public int getItemslotID(Item iKeyItem) {
		// Throws when no slot holds the item, because getItemSlot returns null then.
		return getItemSlot(iKeyItem).getID();
	}

	// member-----------------------------------------------------------------
	public ItemSlot getItemSlot(Item iKeyItem) {
		// Compares by reference; a null key matches an empty slot, which is why removeItem checks
		// for null first.
		foreach (var lItemSlot_ in mItemSlotDictionary.Values) {
			
			if(lItemSlot_.getItem() == iKeyItem) {
				
				return lItemSlot_;
			}
		}
		
		return null;
	}
	// -----------------------------------------------------------------------

	// item設定-------------------------------------------------------------
	// ID順設定
	private void setItem_IDSettingOrderMode(string iItemID) {
		Item lItem_ = mItems.GetItem(iItemID);
		
		setItem_IDSettingOrderMode(lItem_, lItem_.getSlotID());
	}
	private void setItem_IDSettingOrderMode(string iItemID, int iSlotID) {
		setItem_IDSettingOrderMode(mItems.GetItem(iItemID), getItemSlot(iSlotID));
	}
	private void setItem_IDSettingOrderMode(Item iItem, int iSlotID) {
		setItem_IDSettingOrderMode(iItem, getItemSlot(iSlotID));
	}
	private void setItem_IDSettingOrderMode(Item iItem, ItemSlot iSlot) {
		setItem_IDSettingOrderMode(iItem, iSlot, itemSet_ForceMode);
	}
	private void setItem_IDSettingOrderMode(Item iItem, ItemSlot iSlot, bool iForce) {
		
		if(!iForce && iSlot.getItem() != null) {
			Debug.Log("Slot is already used");
			return;
		}
		
		iSlot.setItem(iItem);
	}


	// 取得順設定
	private void setItem_AcquisitionOrderMode(string iItemID) {
		setItem_AcquisitionOrderMode(mItems.GetItem(iItemID));
	}
	private void setItem_AcquisitionOrderMode(Item iItem) {
		// Scans ids 1 to Count in order, relying on setupItemSlot's contiguous ids. With five
		// slots and 1 to 4 full, the item goes to slot 5 and the bar shrinks.
		for(int lNo_ = 1; lNo_ < mItemSlotDictionary.Count + 1; ++lNo_) {
			if(mItemSlotDictionary[lNo_].getItem() == null) {
				mItemSlotDictionary[lNo_].setItem(iItem);

				//最後のアイテムを入手した時は ベルトコンベアが出る
				if(lNo_ == mItemSlotDictionary.Count) {
					itemSlotsRoot.transform.localScale = new Vector3(0.84f, 0.84f, 1f);
				}

				return;
			}
		}
		
		// With all slots full the item is not stored anywhere.
		Debug.Log("ERROER: ITEM SLOT SIZE ORVER");
	}

	private void Awake() {
		
		// A second instance destroys itself and skips all setup, so the first instance and its
		// slots stay in use.
		if(!setupSingleton()) {
			return;
		}

		mUIWindowManager = UIWindowManager.GetInstance();
		mItems = Items.GetInstance();
		setupSelect();
		// Slots must exist before the load below, since loading walks the slot dictionary.
		setupItemSlot();


		SaveData lSaveData = SaveData.GetInstance();

		lSaveData.addRegister(SAVE_KEY, this);

		lSaveData.load(SAVE_KEY);
	}

	private void setupSelect() {
		
		mSelectedItemSlot = null;
		selectFrame.gameObject.SetActive(false);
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
	
	private void setupItemSlot() {
		mItemSlotDictionary = new ItemSlotDictionary();
		
		ItemSlot lItemSlotResource_ = Resources.Load<ItemSlot>("UIs/ItemSlot");
		
		for(int lNo_ = 0; lNo_ < slotNum; ++lNo_) {
			ItemSlot lNewSlot_ = Instantiate(lItemSlotResource_) as ItemSlot;
			lNewSlot_.setID(lNo_ + 1);
			mItemSlotDictionary.Add(lNo_ + 1, lNewSlot_);
			// With slotSpace 10, slots sit at x 0, 10, 20 and so on, with ids starting at 1.
			float lPosX_ = lNo_ * slotSpace;
			lNewSlot_.transform.parent = itemSlotsRoot;
			lNewSlot_.transform.localPosition = new Vector3(lPosX_, -23f / 1000f, -1); // ちょうどよく-0.023がグラフィックの違いがいい感じ
		}
		
		lItemSlotResource_ = null;
		
		Resources.UnloadAsset(lItemSlotResource_);
	}
	void OnDestroy() {
		SaveData lSaveData = SaveData.GetInstance();
		// A duplicate destroyed in Awake never registered, so it leaves the live registration alone.
		if(lSaveData && sInstance == this) {
			lSaveData.removeRegister(SAVE_KEY);
		}
	}
}
