/*
 * A view change gated by a key item. Until that item counts as used, a tap needs the item
 * selected. The tap shows tappedComment if the item is missing, or itemUseComment if it is used.
 */
using UnityEngine;

public class Gimmick_ChangeView_CheckItem : Gimmick_ChangeView
{
    public int keyItemID;
    public string tappedComment;
    public string itemUseComment;

    private Item mKeyItem;
    public bool isUseItemDelete = true;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        // Fetches the manager again if the field is null or destroyed.
        if (!mGimmickManager)
        {
            mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();
        }
        // Once the key item is used, taps skip the check and change the view directly.
        if (this.mKeyItem.isUsed() == false)
        {
            // With isUseItemDelete set, a matching selection consumes the item. An empty comment
            // string opens no window.
            if(mGimmickManager.isSelectedKeyItem(this.keyItemID, this.isUseItemDelete) == false)
            {
                //no use item
                if (tappedComment != string.Empty)
                {
                    SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, tappedComment);
                }
                return;
            }
            else
            {
                //item use
                if (itemUseComment != string.Empty)
                {
                    SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, itemUseComment);
                }
            }
        }

 

        base.Tapped(iTapBehaviour);
    }

    protected override void Awake()
    {
        base.Awake();

        // mKeyItem is set only here, so Tapped needs Awake to have run first.
        this.mKeyItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem(this.keyItemID);
    }
}
