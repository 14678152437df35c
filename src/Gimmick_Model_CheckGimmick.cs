/*
 * Removes its object when the gimmick keyGimmickID is finished. It checks at Awake and on that
 * gimmick's updates.
 */
using UnityEngine;

public class Gimmick_Model_CheckGimmick : GimmickController
{
    public int keyGimmickID;

    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
    {
        base.onOtherGimmickUpdate(iFinishedGimmick);

        if(iFinishedGimmick.getID() != keyGimmickID)
        {
            return;
        }

        // Calls the private parameterless overload, not the override.
        this.onOtherGimmickUpdate();
    }

    protected override void Awake()
    {
        base.Awake();
        this.onOtherGimmickUpdate();
    }

    private void onOtherGimmickUpdate()
    {
        Gimmick _gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(keyGimmickID);
        if (_gimmick.isFinish())
        {
            Destroy(this.gameObject);
        }
    }
}
