/*
 * Splash sequence: after 1.5 s the logo hides, a star slides to x -25, the splash fades out and
 * the title scene loads.
 */
using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour
{
    public GameObject dalrimexLogo;
    public GameObject star;
	//----------------------------------------------------------
	// unity event

	void Awake()
	{
        // Analytics is set up in Awake so it is ready for the view tracked in Start.
        AnalyticsWrapper.init();
	}
    void Start()
    {
        Invoke("rogoDeleate", 1.5f);
        AnalyticsWrapper.analyticsTrackView("Dalrimex Logo");
    }

    public void rogoDeleate()
    {
        dalrimexLogo.SetActive(false);

        Hashtable starTable = new Hashtable();
        starTable.Add("x", -25f );
        starTable.Add("time", 0.9f);
        starTable.Add("easetype", iTween.EaseType.easeOutQuad);

        Hashtable logoTable = new Hashtable();
        logoTable.Add("delay",1.5f );
        logoTable.Add("alpha",0);
        logoTable.Add("time",0.5f);
        logoTable.Add("oncomplete","onTerminateFinish");

        iTween.MoveTo(star,starTable);
        // The fade waits 1.5 s and lasts 0.5 s, so the title loads about 3.5 s after Start; with
        // no oncompletetarget, iTween sends onTerminateFinish to this object.
        iTween.FadeTo(gameObject,logoTable);
    }

    public void onTerminateFinish()
    {
        //次のシーンに遷移
        Application.LoadLevel(Scene.TITLE.ToString());
    }
}
