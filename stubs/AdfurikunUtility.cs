// Stand-in for the Adfurikun ad plug-in: prints the banner and interstitial ads it would show.
using System;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public enum BannerPosition { Bottom }

	private static AdfurikunUtility sInstance;
	private int mIntersRequests;

	/// <summary>The live component; found, or created under the name callers look up, if asked before any awoke.</summary>
	public static AdfurikunUtility instance
	{
		get {
			if (sInstance == null) {
				sInstance = (AdfurikunUtility)FindObjectOfType(typeof(AdfurikunUtility));
			}
			if (sInstance == null) {
				GameObject go = new GameObject("AdfurikunUtility");
				DontDestroyOnLoad(go);
				sInstance = go.AddComponent<AdfurikunUtility>();
			}
			return sInstance;
		}
	}

	private void Awake()
	{
		if (sInstance == null) { sInstance = this; }
	}

	public void showBannerAd(BannerPosition iPosition)
	{
		Console.WriteLine("[ad] banner " + iPosition);
	}

	/// <summary>Shows an interstitial on every iFrequency-th request.</summary>
	public void showIntersAd(GameObject iHandler = null, int iFrequency = 1)
	{
		mIntersRequests++;
		if (iFrequency <= 1 || mIntersRequests % iFrequency == 0) {
			Console.WriteLine("[ad] interstitial");
		}
	}
}
