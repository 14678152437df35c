/*
 * Changes to the named view on tap and plays a sound.
 */
using UnityEngine;

public class Gimmick_ChangeView : GimmickController
{
    public TransitionType transitionType;
    public bool subView;
    public SEList changeViewSE;

    [ContextMenuItem("Check and Set", "checkChangeViewName")]
    public string changeViewName = string.Empty;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        // The second argument of changeView is the inverse of subView.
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
        // Removes every "View_" occurrence, so "View_Hall" becomes "Hall". The inspector context
        // menu on the field also runs this.
        if (changeViewName.Contains("View_") == true)
        {
            changeViewName = changeViewName.Replace("View_", string.Empty);
        }
    }
}
