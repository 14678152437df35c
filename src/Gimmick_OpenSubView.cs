/*
 * Opens the view addViewStringID on tap.
 */
using UnityEngine;

public class Gimmick_OpenSubView : GimmickController
{
    public string addViewStringID = string.Empty;

    /// <summary>
    /// base.Tapped is not called here.
    /// </summary>
    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        this.openView();
    }

    //--
    //inner
    //--

    private void openView()
    {
        // false is the value the view-change gimmick passes when subView is set.
        SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(addViewStringID, false);
    }
}
