/*
 * Creates the Menu_ProjectLogo menu through UI_Manager and records a Project Logo analytics view.
 */
using UnityEngine;

public class Scene_ProjectLogo : SingletonMonoBehaviour<Scene_ProjectLogo> {

	protected override void Initialize(){
		UI_Manager.GetInstance().create<Menu_ProjectLogo>("Menu_ProjectLogo");
		AnalyticsWrapper.analyticsTrackView("Project Logo");
	}
}
