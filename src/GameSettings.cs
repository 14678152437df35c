/*
 * Keeps its object across scene loads, stops analytics on quit, and quits on Android while Escape
 * is held.
 */
using UnityEngine;

public class GameSettings : SingletonMonoBehaviour<GameSettings>
{

	protected override void Initialize ()
	{
		GameObject.DontDestroyOnLoad (this.gameObject);
	}

	void OnApplicationQuit()
	{
		AnalyticsWrapper.stop ();
	}

	void Update()
	{
		if( Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

}
