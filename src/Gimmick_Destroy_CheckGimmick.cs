/*
 * Removes its object once the gimmick with checkGimmickID is finished. It checks in Awake and
 * again whenever that gimmick reports an update.
 */
using UnityEngine;

public class Gimmick_Destroy_CheckGimmick : GimmickController
{
    public int checkGimmickID;

    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
    {
        base.onOtherGimmickUpdate(iFinishedGimmick);
          
        // Updates about other gimmicks are ignored.
        if (checkGimmickID != iFinishedGimmick.getID())
        {
            return;
        }

        updateStatus();
    }

    public override void OnTappedExit(TapBehaviour iTapBehaviour)
    {
        base.OnTappedExit(iTapBehaviour);
    }

    protected override void Awake()
    {
        base.Awake();
        updateStatus();
    }

    private void updateStatus()
    {
        Gimmick _gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(checkGimmickID);
        // An unknown checkGimmickID also removes the object.
        if (_gimmick == null)
        {
            Destroy(base.gameObject);
            return;
        }

        if (_gimmick.isFinish())
        {
            Destroy(base.gameObject);
        }
    }


}
