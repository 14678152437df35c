/*
 * A four-slot card puzzle. Tapping an empty slot moves the selected inventory card into it as an
 * icon, and tapping a filled slot returns its card to the inventory. The puzzle is solved when
 * glasses and phone fill the two top slots and piano and lipstick fill the two bottom slots, in
 * either order within each row. The slots then lose their buttons and colliders and the box opens.
 * The item fields mirror slot contents after every change and are saved per slot name under one
 * key.
 */
using UnityEngine;

public class Gimmick_CrossminusBox : Gimmick_OpenClose ,ISaveLoad
{
	/// <summary>
	/// Save section key; each slot is stored under it by its locator's name, so the four locator
	/// names must differ or they overwrite each other.
	/// </summary>
	private const string SAVE_KEY = "Gimmick_CrossminusBox";
	public Transform itemLocator_TopLeft;
	public Transform itemLocator_TopRight;

	public Transform itemLocator_BottomLeft;
	public Transform itemLocator_BottomRight;

	 
	
	
	/// <summary>
	/// Cached card per slot, refreshed from the child icons by setSaveItem; save writes their IDs.
	/// </summary>
	private Item item_TopLeft;
	private Item item_TopRight;

	private Item item_BottomLeft;
	private Item item_BottomRight;



	public SEList cardSetSE;
	
	void ISaveLoad.save(SaveData iSaveData)
	{
		// An empty slot saves 0, which loadItem treats as nothing to place because it acts only on
		// IDs above 0.
		if (item_TopLeft != null)
		{
			iSaveData.set(SAVE_KEY, itemLocator_TopLeft.name, item_TopLeft.getID());	
		}else{
			iSaveData.set(SAVE_KEY, itemLocator_TopLeft.name, 0);	
		}
		
		if (item_TopRight != null)
		{
			iSaveData.set(SAVE_KEY, itemLocator_TopRight.name, item_TopRight.getID());	
		}else{
			iSaveData.set(SAVE_KEY, itemLocator_TopRight.name, 0);	
		}
		
		if (item_BottomLeft != null)
		{
			iSaveData.set(SAVE_KEY, itemLocator_BottomLeft.name, item_BottomLeft.getID());	
		}else{
			iSaveData.set(SAVE_KEY, itemLocator_BottomLeft.name, 0);	
		}
		
		if (item_BottomRight != null)
		{
			iSaveData.set(SAVE_KEY, itemLocator_BottomRight.name, item_BottomRight.getID());	
		}else{
			iSaveData.set(SAVE_KEY, itemLocator_BottomRight.name, 0);	
		}
		
	}

	/// <summary>
	/// Each slot is rebuilt from its saved ID first, then its field is re-read from the new child
	/// icon.
	/// </summary>
	void ISaveLoad.load(SaveData iSaveData)
	{
		loadItem(iSaveData , itemLocator_TopLeft);
		setSaveItem(ref item_TopLeft , itemLocator_TopLeft);
		
		
		loadItem(iSaveData , itemLocator_TopRight);
		setSaveItem(ref item_TopRight , itemLocator_TopRight);
		
		loadItem(iSaveData , itemLocator_BottomLeft);
		setSaveItem(ref item_BottomLeft , itemLocator_BottomLeft);
		
		loadItem(iSaveData , itemLocator_BottomRight);
		setSaveItem(ref item_BottomRight , itemLocator_BottomRight);
	}
    public override void onActiveParentView() {
        base.onActiveParentView();
    }

    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);

		Debug.Log(iTapBehaviour.name);

		// The tapped object is the slot locator itself; its children are the placed card icons.
		Transform itemLocator = iTapBehaviour.transform;
		Menu_ItemSlot menu_ItemSlot = Menu_ItemSlot.getInstamce();
		//Locatorにアイテムを入れる
		if (itemLocator.childCount <= 0)
		{
			// 選択アイテムの入手
			Item selectedItem = menu_ItemSlot.getSelectedItem(); 
			//アイテムが空ならリターン
			if (selectedItem == null)
			{
				return;
			}
			
			//アイテムのトランプ以外ならリターン
			if (selectedItem.StringID != "CardLipstick"
			    &&
			    selectedItem.StringID != "CardPhone"
			    && 
			    selectedItem.StringID != "CardGlasses"
			    && 
			    selectedItem.StringID != "CardPiano")
			{
				// Only the four card items may be placed; any other selection returns without
				// sound or change.
				return;
			}
			
			inputItem(selectedItem, itemLocator);


			menu_ItemSlot.removeItem(selectedItem);

			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(cardSetSE);
			// Checked after every placement, so a full grid in the wrong arrangement stays
			// tappable for swapping.
			if (isCorrectAll()) {
				// Removing the buttons and colliders from all four slots stops further taps on the
				// solved grid; loadItem does the same per slot for a finished box.
				GameObject.Destroy(itemLocator_TopLeft.gameObject.GetComponent<BR_Button>());
				GameObject.Destroy(itemLocator_TopRight.gameObject.GetComponent<BR_Button>());
				GameObject.Destroy(itemLocator_BottomLeft.gameObject.GetComponent<BR_Button>());
				GameObject.Destroy(itemLocator_BottomRight.gameObject.GetComponent<BR_Button>());
				
				GameObject.Destroy(itemLocator_TopLeft.gameObject.GetComponent<BoxCollider>());
				GameObject.Destroy(itemLocator_TopRight.gameObject.GetComponent<BoxCollider>());
				GameObject.Destroy(itemLocator_BottomLeft.gameObject.GetComponent<BoxCollider>());
				GameObject.Destroy(itemLocator_BottomRight.gameObject.GetComponent<BoxCollider>());

				setFinish(true);
				open (true);
			}
			
			// Refresh all four cached fields so the next save matches the slots.
			setSaveItem(ref item_TopLeft , itemLocator_TopLeft);
			setSaveItem(ref item_TopRight , itemLocator_TopRight);
			setSaveItem(ref item_BottomLeft , itemLocator_BottomLeft);
			setSaveItem(ref item_BottomRight , itemLocator_BottomRight);
			
			return;
		}
		
		//Locatorがアイテムで埋まっている場合
		//メニューのアイテムが７の場合は、リターン
		int itemCount = Menu_ItemSlot.getInstamce().getItemCount();
		// With exactly 7 items held, the card is not taken back and the NG sound plays instead.
		if (itemCount == 7)
		{
            playSE(SEList.NG);
			return ;
		}
		
		
		Item item = itemLocator.GetComponentInChildren<UI_ItemIcon>().GetItem();
		
		menu_ItemSlot.addItem( item );
		
		foreach (Transform childTransform in itemLocator.gameObject.transform)
		{
			// Reparenting before Destroy, which only takes effect at frame end, empties the slot
			// at once, so setSaveItem below finds no icon and sets the field to null.
			childTransform.parent = this.transform;
			GameObject.Destroy(childTransform.gameObject);
		}
		
		setSaveItem(ref item_TopLeft , itemLocator_TopLeft);
		setSaveItem(ref item_TopRight , itemLocator_TopRight);
		setSaveItem(ref item_BottomLeft , itemLocator_BottomLeft);
		setSaveItem(ref item_BottomRight , itemLocator_BottomRight);
    }

	/// <summary>
	/// All four slots must be filled; then glasses and phone are checked against the top slots and
	/// piano and lipstick against the bottom ones. Example: phone top-left, glasses top-right,
	/// lipstick bottom-left, piano bottom-right returns true.
	/// </summary>
	public bool isCorrectAll()
	{
		if (itemLocator_TopLeft.childCount <= 0
			|| itemLocator_TopRight.childCount <= 0
			|| itemLocator_BottomLeft.childCount <= 0
			|| itemLocator_BottomRight.childCount <= 0
			) {
			return false;
		}

		Items items = SingletonMonoBehaviour<Items>.GetInstance();
		
		Item glasses = items.GetItem("CardGlasses");
		if (!isCorrectLocator(glasses , true)) {
			return false;
		}
		
		Item phone = items.GetItem("CardPhone");
		if (!isCorrectLocator(phone , true)) {
			return false;
		}


		Item piano = items.GetItem("CardPiano");
		if (!isCorrectLocator(piano , false)) {
			return false;
		}

		Item lipstic = items.GetItem("CardLipstick");
		if (!isCorrectLocator(lipstic , false)) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// iIsCross true checks the two top slots, false the two bottom slots; a null item fails at
	/// once.
	/// </summary>
	private bool isCorrectLocator(Item iItem , bool iIsCross)
	{
		if (iItem == null) {
			return false;
		}
		
		if (iIsCross)
		{
			if (isCorrectLocator(iItem , itemLocator_TopLeft)) {
				return true;
			}
			if (isCorrectLocator(iItem , itemLocator_TopRight)) {
				return true;
			}
			
			return false;
		}
		
		if (isCorrectLocator(iItem , itemLocator_BottomLeft)) {
			return true;
		}
		if (isCorrectLocator(iItem , itemLocator_BottomRight)) {
			return true;
		}
		return false;
	}

	private bool isCorrectLocator(Item iItem , Transform iLocotor)
	{
		// Compares by reference with the slot's child icon item; isCorrectAll reaches this only
		// after confirming every slot has a child.
		return iItem == iLocotor.GetComponentInChildren<UI_ItemIcon>().GetItem();
	}



	/// <summary>
	/// Returns null for an empty slot, which getInputItemID turns into 0, the same value saved for
	/// an empty slot.
	/// </summary>
	private Item getInputItem(Transform iTransform)
	{
		if (iTransform.childCount <= 0) {
			return null;
		}
		
		return iTransform.GetComponentInChildren<UI_ItemIcon>().GetItem();
	}
    
    private int getInputItemID(Transform iTransform)
    {
	    Item item = getInputItem(iTransform);
	    if (item == null) {
			return 0;
	    }
	    return item.getID();
    }
    
    private void inputItem(int iItemID, Transform iLocator)
    {
	    // IDs of 0 or below mean empty and place nothing.
	    if (iItemID <= 0) {
			return ;
		}
	    
	    Item item = SingletonMonoBehaviour<Items>.GetInstance().GetItem(iItemID);
	    	
		inputItem(item , iLocator);
    }

	/// <summary>
	/// Instantiates the item's icon prefab under the slot at local origin, on the Default layer and
	/// at scale 0.2; the world position set first is overridden by the localPosition set after it.
	/// </summary>
	private void inputItem(Item iItem , Transform iLocator)
	{
		if (iItem == null) {
			return ;
		}
		UI_ItemIcon uiItemIcon = iItem.GetIconResource<UI_ItemIcon>();
		UI_ItemIcon inputItemIcon = GameObject.Instantiate(uiItemIcon) as UI_ItemIcon;
		inputItemIcon.transform.parent = iLocator;
		inputItemIcon.transform.position = Vector3.back;
		inputItemIcon.SetData<Item>(iItem);
		inputItemIcon.gameObject.layer = (int)LAYER.Default;
		inputItemIcon.transform.localPosition = Vector3.zero;
		inputItemIcon.transform.localScale = new Vector3(0.2f, 0.2f, 1.0f);
	}




	/// <summary>
	/// Sets the field from the first UI_ItemIcon under the locator, or to null when there is none.
	/// </summary>
	private void setSaveItem(ref Item savedItem , Transform locator)
	{
		UI_ItemIcon itemIcon = locator.gameObject.GetComponentInChildren<UI_ItemIcon>();
		if (itemIcon == null)
		{
			savedItem = null;
		}else{
			savedItem = itemIcon.GetItem();
		}

	}

	/// <summary>
	/// Reads the slot's saved ID, defaulting to 0; a positive ID places the icon, and a finished
	/// box also loses this slot's button and collider.
	/// </summary>
	private void loadItem(SaveData iSaveData , Transform locator)
	{
		
		Items items = SingletonMonoBehaviour<Items>.GetInstance();
		
		
		int itemID = 0;
		
		itemID = iSaveData.get(SAVE_KEY, locator.name, 0);
		
		if (itemID > 0)
		{
			Item item = items.GetItem(itemID);
			inputItem( item , locator);
            //クリアしている場合触れない
            if(isFinish()){
                GameObject.Destroy(locator.gameObject.GetComponent<BR_Button>());
                GameObject.Destroy(locator.gameObject.GetComponent<BoxCollider>());
            }

		}

	}

    

	/// <summary>
	/// save runs before removeRegister, while this object is still registered under SAVE_KEY.
	/// </summary>
	void OnDestroy()
	{
		SaveData _SaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		if (!_SaveData)
		{
			return ;
		}
		_SaveData.save();

		_SaveData.removeRegister(SAVE_KEY);
	}

    /// <summary>
    /// addRegister comes before load with the same key, so the load can reach this object's
    /// ISaveLoad.load.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(SAVE_KEY, this);
		SingletonMonoBehaviour<SaveData>.GetInstance().load(SAVE_KEY);
		// A box solved in an earlier run shows open again.
		if (isFinish()) open();
    }
}
