/*
 * Holds the game's list of Item definitions as a singleton filled by XMLSingleton, with a
 * dictionary by numeric id and a linear lookup by string id. Initialize builds the dictionary,
 * registers with SaveData under the ITEMS key and loads at once, and save and load let every item
 * write or read its own state. The static helpers map a string id to Resources paths for the item
 * asset, its icon and its window prefab.
 */
using UnityEngine;

public class Items : XMLSingleton<Items>, ISaveLoad {

	private const string RESOURCE_PATH_FORMAT						 = "Items/Item_";
	private const string RESOURCE_PATH_FORMAT_ICON					 = "Items/Icons/";
	private const string RESOURCE_PATH_FORMAT_WINDOW_UI				 = "Items/WindowUIs/";

	private const string SAVE_KEY = "ITEMS";
	
	[System.Serializable]private class ItemDictionary : IIdentifiableDictionary<int, Item> {
		public ItemDictionary(Item[] iList, int iInvalid)
			: base(iList, iInvalid) {
		}
	}

	public Item[] List;

	private ItemDictionary mItemDictionary;

	void ISaveLoad.save (SaveData iSaveData) {

		foreach (var lItem_ in GetItems()) {
			lItem_.save(iSaveData);
		}
	}

	void ISaveLoad.load (SaveData iSaveData) {

		foreach (var lItem_ in GetItems()) {
			lItem_.load(iSaveData);
		}
	}
	
	public static T_TYPE GetResource<T_TYPE>(string iStringID) where T_TYPE : Object {
		// For example a string id of Key loads from Items/Item_Key; the result is null when no
		// such asset exists.
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT + iStringID);
	}

	public static T_TYPE GetIconResource<T_TYPE>(string iStringID) where T_TYPE : Object {
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT_ICON + iStringID);
	}

	public static T_TYPE GetWindowUIResource<T_TYPE>(string iStringID) where T_TYPE : Object {
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT_WINDOW_UI + iStringID);
	}

	public Item[] GetItems() {
		return List;
	}
	
	public Item GetItem(int iID) {
		// Returns null for an id with no item instead of throwing.
		return mItemDictionary.ContainsKey(iID) ? mItemDictionary[iID] : null;
	}

	public Item GetItem(string iStringID) {

		// First match wins, compared by the item's string id; iStringID must not be null because
		// Equals is called on it.
		foreach (var lItem_ in List) {

			if(iStringID.Equals(lItem_.getStringID())) {
				return lItem_;
			}
		}

		return null;
	}
	
	protected override void Initialize() {
		// Must run before any GetItem(int) call, which reads this dictionary.
		mItemDictionary = new ItemDictionary(List, 0);

		SaveData lSaveData = SaveData.GetInstance();
		lSaveData.addRegister(SAVE_KEY, this);
		lSaveData.load(SAVE_KEY);

	}
	void OnDestroy() {
		SaveData lSaveData = SaveData.GetInstance();

		// SaveData may already be gone during teardown, in which case there is nothing to
		// unregister.
		if(!lSaveData) {
			return;
		}

		lSaveData.removeRegister(SAVE_KEY);
	}	
}
