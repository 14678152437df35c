/*
 * Debug panel that reacts to button groups by their GameObject names. Reset returns to the title
 * scene and clears saves, while Room and Item step counters and act on them before both counters
 * are redrawn.
 */
using UnityEngine;

public class Menu_Debug : BRMenu 
{
	/// <summary>
	/// Pads to three digits, so 7 shows as 007.
	/// </summary>
	private const string COUNT_FORMAT = "{0:000}";
	public TextMesh roomValue;
	private int mRoomID;
	public TextMesh itemValue;
	private int mItemID;

	public override void OnButtonActionHandler (ButtonGroup iButtonGroup)
	{
		base.OnButtonActionHandler (iButtonGroup);
		// The tapped child, whose name picks the action.
		TapBehaviour sTapBehaviour = iButtonGroup.GetColler ();
		if(iButtonGroup.name == "Reset")
		{
			// The scene change is requested before save data is cleared.
			SceneManager	.GetInstance().changeScene( Scene.TITLE );
			SaveData.GetInstance ().reset ();
		}
		else if(iButtonGroup.name == "Room")
		{
			if(sTapBehaviour.name == "Add")
			{
				// The counter is a view ID, and IDs start at 1, so the clamp at the number of views
				// stops at the last view. For example, with 5 views it can reach 5.
				mRoomID = Mathf.Min(++mRoomID, Views.GetInstance ().GetViews().Length);
			}
			else if(sTapBehaviour.name == "Sub")
			{
				// Sub floors the counter at 0.
				mRoomID = Mathf.Max(--mRoomID, 0);
			}
			else if(sTapBehaviour.name == "Move")
			{
				ViewerManager.GetInstance().changeView(mRoomID, true);
			}
			this.updateParameters();
		}
		else if(iButtonGroup.name == "Item")
		{
			if(sTapBehaviour.name == "Add")
			{
				// Clamped like the room counter, from 0 up to the number of items; at 4 of 4
				// items, Add gives 4 again.
				mItemID = Mathf.Min(++mItemID, Items.GetInstance ().GetItems().Length);
			}
			else if(sTapBehaviour.name == "Sub")
			{
				mItemID = Mathf.Max(--mItemID, 0);
			}
			else if(sTapBehaviour.name == "Get")
			{
				Menu_ItemSlot.getInstamce().addItem( mItemID );
			}
			else if(sTapBehaviour.name == "Release")
			{
				Menu_ItemSlot.getInstamce().removeItem( Items.GetInstance().GetItem( mItemID ) );
			}
			this.updateParameters();
		}
	}

	private void updateParameters()
	{
		roomValue.text = string.Format( COUNT_FORMAT, mRoomID );
		itemValue.text = string.Format( COUNT_FORMAT, mItemID );
	}
}
