// Stand-in for the AnalyticsWrapper analytics plug-in: prints the session start and stop, tracked views and events.
using System;

public static class AnalyticsWrapper
{
	public static void init()
	{
		Console.WriteLine("[analytics] start");
	}

	public static void stop()
	{
		Console.WriteLine("[analytics] stop");
	}

	public static void analyticsTrackView(string iView)
	{
		Console.WriteLine("[analytics] view " + iView);
	}

	/// <summary>Prints the event's non-empty parts, e.g. "[analytics] event BTN START / TITLE MENU".</summary>
	public static void analyticsTrackEvent(string iAction, string iCategory, string iLabel = "", long iValue = 0)
	{
		string line = "[analytics] event " + iAction + " / " + iCategory;
		if (!string.IsNullOrEmpty(iLabel)) { line += " / " + iLabel; }
		if (iValue != 0) { line += " = " + iValue; }
		Console.WriteLine(line);
	}
}
