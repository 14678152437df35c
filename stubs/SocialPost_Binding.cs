// Stand-in for the SocialPost native plug-in binding: prints the post instead of handing it to the service.
using System;

public static class SocialPost_Binding
{
	public enum ServiceType { TWITTER, FACEBOOK }

	public static void SocialPost(ServiceType iService, string iText, string iUrl)
	{
		Console.WriteLine("[post] " + iService + ": " + iText + (string.IsNullOrEmpty(iUrl) ? string.Empty : " " + iUrl));
	}
}
