/*
 * When the app resumes from a pause, finds a scene object by name and calls showIntersAd on its
 * component, if both exist.
 */
using UnityEngine;

public class Ads : MonoBehaviour {

    void OnApplicationPause(bool pauseStatus)
    {
        //ゲーム停止（ポーズ）の場合
        if (pauseStatus)
        {

        }
        //ゲーム再開をされた場合
        else
        {
            // GameObject.Find returns null when no active object has that name, so both lookups
            // are checked before the call.
            GameObject aAdObject = GameObject.Find("AdfurikunUtility");
            if (aAdObject != null)
            {
				AdfurikunUtility adfurikunUtility = aAdObject.GetComponent<AdfurikunUtility>();
				if(adfurikunUtility != null) {
					adfurikunUtility.showIntersAd();
				}
            }
        }
    }
}
