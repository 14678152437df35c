/*
 * Removes its object once the key item is unlocked.
 */
using UnityEngine;

public class Gimmick_Model_CheckItem : GimmickController
{
    public int keyItemID;

    private Item mKeyItem;

    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
    {
        base.onOtherGimmickUpdate(iFinishedGimmick);
        // Rechecks on every gimmick update, whatever the gimmick's id.
        updateStatus();
    }

    private void updateStatus()
    {
        if (this.mKeyItem.isUnLock() == true)
        {
            Destroy(this.gameObject);
        }
    }

    protected override void Awake()
    {
        base.Awake();

        // Set after base.Awake but before the first check, which needs it.
        this.mKeyItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem(this.keyItemID);
        this.updateStatus();
    }
}
