/*
 * Opens when the gimmick checkGimmickID is finished and closes otherwise. It rechecks at Awake,
 * when its parent view activates, on that gimmick's updates and on each tap.
 */
using UnityEngine;

public class Gimmick_OpenClose_CheckGimmick : Gimmick_OpenClose
{
    public int checkGimmickID;
    public SEList lockSE;

    protected override void Awake()
    {
        base.Awake();

        updateStatus();
    }

    public override void onActiveParentView()
    {
        base.Awake();
        base.onActiveParentView();

        updateStatus();
    }

    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
    {
        // Updates about this gimmick's own id are ignored.
        if(iFinishedGimmick.ID == getID())
        {
            return;
        }

        base.onOtherGimmickUpdate(iFinishedGimmick);

        if (checkGimmickID != iFinishedGimmick.getID())
        {
            return;
        }

        updateStatus();
    }

    public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
    {
        base.OnButtonActionHandler(iTapBehaviour);

        // Refreshes first, so the lock sound plays only while the other gimmick is still
        // unfinished.
        updateStatus();
        if (!isOpen())
        {
            playSE(lockSE);
        }
    }

    private void updateStatus()
    {
        Gimmick _gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(checkGimmickID);
        if (_gimmick.isFinish())
        {
            // Marks this gimmick finished too. A later close does not clear the flag.
            setFinish(true);
            open();
        }
        else
        {
            close();
        }
    }
}
