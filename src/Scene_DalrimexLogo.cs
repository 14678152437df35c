/*
 * On initialization, creates the logo menu through the UI manager and logs a logo view to
 * analytics.
 */
using UnityEngine;

public class Scene_DalrimexLogo : SingletonMonoBehaviour<Scene_DalrimexLogo>
{
    //------------------------------------------------------
    protected override void Initialize()
    {
        SingletonMonoBehaviour<UI_Manager>.GetInstance().create<Menu_DalrimexLogo>("Menu_DalrimexLogo");
        AnalyticsWrapper.analyticsTrackView("Dalrimex Logo");
    }
}
