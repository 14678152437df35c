/*
 * Lets the player open the gimmick by using the selected key items on tap.
 */
using UnityEngine;

public class Gimmick_OpenClose_UseItem : Gimmick_OpenClose_CheckItem
{
    public SEList useSE;
    public SEList unUsedSE;
 
    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        if (!mGimmickManager)
        {
            mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();
        }

        // Tries each id in turn and consumes a selected match. One sound plays per id, so a
        // mismatch plays unUsedSE too.
        foreach(int keyItemID in checkItemIDs)
        {
            if (mGimmickManager.isSelectedKeyItem(keyItemID, true))
            {
                this.updateStatus();
                this.playSE(useSE);
            }
            else
            {
                this.playSE(unUsedSE);
            }
        }

        // The finish flag is written only while unfinished, so it never goes back to false.
        if (!isFinish())
        {
            setFinish(this.isCheckCondition());
        }
    }
  
}
