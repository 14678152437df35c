// Stand-in for the Adfurikun ad plug-in: prints the banner and interstitial ads it would show.
using System;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public enum BannerPosition { Bottom }

	private static AdfurikunUtility sInstance;
	private int mIntersRequests;

	/// <summary>The live component, found in the scene if asked before it awoke.</summary>
	public static AdfurikunUtility instance
	{
		get {
			if (sInstance == null) {
				sInstance = (AdfurikunUtility)FindObjectOfType(typeof(AdfurikunUtility));
			}
			return sInstance;
		}
	}

	/// <summary>The ad object lives for the whole run, with what shares it; a later copy removes itself.</summary>
	private void Awake()
	{
		if (instance != this) { Destroy(gameObject); return; }
		DontDestroyOnLoad(gameObject);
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
