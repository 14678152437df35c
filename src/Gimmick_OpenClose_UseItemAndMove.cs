/*
 * Works like the item-use gimmick, but once the item condition holds it marks the gimmick finished
 * and changes to changeViewName half a second later. On a finished gimmick, a tap only runs the
 * base handling.
 */
using UnityEngine;

public class Gimmick_OpenClose_UseItemAndMove : Gimmick_OpenClose_CheckItem
{
    public SEList useSE;
    public SEList unUsedSE;

    public TransitionType transitionType;
    public bool subView;
    public SEList changeViewSE;

    [ContextMenuItem("Check and Set", "checkChangeViewName")]
    public string changeViewName = string.Empty;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        if (isFinish()){
            return;
        }

        if (!mGimmickManager)
        {
            mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();
        }

        foreach (int keyItemID in checkItemIDs)
        {
            // A selected key item is consumed, the open state is refreshed and useSE plays.
            // Otherwise unUsedSE plays.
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

        bool _isFinish = isCheckCondition();
        // Written on every unfinished tap, so it stays false until the condition holds.
        setFinish(_isFinish);
        if (_isFinish)
        {
            // Invoke finds the method by its name, so renaming changeView stops the delayed move.
            base.Invoke("changeView", 0.5f);
        }
        
    }

    private void changeView()
    {
        SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(changeViewName, !this.subView, this.transitionType);
        playSE(changeViewSE);
    }

    protected override void Awake()
    {
        base.Awake();

        checkChangeViewName();
    }

    private void checkChangeViewName()
    {
        // Removes every "View_" occurrence, as the view-change gimmick does.
        if (changeViewName.Contains("View_") == true)
        {
            changeViewName = changeViewName.Replace("View_", string.Empty);
        }
    }
}
