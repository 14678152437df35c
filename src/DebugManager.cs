/*
 * Draws a DEBUG button at the left edge, half the screen height down. The first press loads and
 * places the debug menu, and later presses toggle it on and off.
 */
using UnityEngine;

public class DebugManager : SingletonMonoBehaviour<DebugManager> 
{
	Menu_Debug mMenuDebug;

	protected override void Initialize ()
	{
	}

	void OnGUI(){

		int aScreenHeight = Screen.height;
		Rect areaDebug = new Rect(0.0f, aScreenHeight * 0.5f, 80.0f,40.0f);
		if(GUI.Button(areaDebug,"DEBUG"))
		{
			if(!mMenuDebug)
			{
				Menu_Debug aPrefab = Resources.Load<Menu_Debug>("UIs/Menu_Debug");
				mMenuDebug = Instantiate(aPrefab) as Menu_Debug;
				// Places the menu 500 units toward negative z.
				mMenuDebug.transform.position = Vector3.back * 500.0f;
				aPrefab = null;
				Resources.UnloadAsset(aPrefab);
			}
			else
			{
				mMenuDebug.gameObject.SetActive( !mMenuDebug.gameObject.activeSelf );
			}
		}
	}
}
