/*
 * Gives the item only when the check for the configured key item succeeds. The check passes
 * deleteKeyItem to GimmickManager; otherwise the tap does nothing.
 */
using UnityEngine;

public class Gimmick_GetItem_WithKeyItem : Gimmick_GetItem
{
	public string	keyItemID;
	public bool		deleteKeyItem;
	public string	dontGetMessege;
	
	protected override void itemGet()
	{
		if( isKeyItemSeleted() ) 
		{
			// キーが選択されていればアイテムをゲットします
			base.itemGet();
		}
	}
	
	private bool isKeyItemSeleted()
	{
		GimmickManager gimmickMana = SingletonMonoBehaviour<GimmickManager>.GetInstance();
		if( gimmickMana.isSelectedKeyItem( keyItemID , deleteKeyItem ) ) 
		{
			return true;
		}
		return false;
	}
}
