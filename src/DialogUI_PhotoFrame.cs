/*
 * Shows or hides the dialog's left and right photo pieces, depending on whether the matching item
 * has been used. Awake caches the item singleton and then syncs both pieces.
 */
using UnityEngine;

public class DialogUI_PhotoFrame : MenuButtonGroup
{
	private const string PHOTO_PARTS_ID_LEFT = "PhotoParts_Left";
	private const string PHOTO_PARTS_ID_RIGHT = "PhotoParts_Right";

	public GameObject leftPhoto;
	public GameObject rightPhoto;
	private Items mItems;

	/// <summary>
	/// Call this again whenever either photo item's used state changes, because Awake syncs the
	/// pieces only once.
	/// </summary>
	public void updateStatus()
	{
		updateLeftPhotoParts();
		updateRightPhotoParts();
	}

	private void updateLeftPhotoParts()
	{
		Item item = mItems.GetItem( PHOTO_PARTS_ID_LEFT );

		if ( item.isUsed() ) 
		{
			leftPhoto.SetActive( true );
		} 
		else
		{
			leftPhoto.SetActive( false );
		}
	}
	
	private void updateRightPhotoParts()
	{
		Item item = mItems.GetItem( PHOTO_PARTS_ID_RIGHT );

		if ( item.isUsed() ) {
			rightPhoto.SetActive( true );
		} 
		else 
		{
			rightPhoto.SetActive( false );
		}
	}

	protected override void Awake()
	{
		base.Awake();
		mItems = SingletonMonoBehaviour<Items>.GetInstance();

		updateStatus();
	}

}
