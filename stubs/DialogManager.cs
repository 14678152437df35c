// Stand-in for the native DialogManager plug-in: a two-choice dialog printed to the console and answered by the host.
using System;

public class DialogManager
{
	public static readonly DialogManager Instance = new DialogManager();

	private string mFirst = "Yes", mSecond = "No";
	private string mTitle, mMessage, mShownFirst, mShownSecond;
	private Action<bool> mCallback;

	public bool IsOpen { get { return mCallback != null; } }

	/// <summary>Labels of the two choices for the next dialog; the select dialog shows no close button.</summary>
	public void SetLabel(string iFirst, string iSecond, string iClose)
	{
		mFirst = iFirst;
		mSecond = iSecond;
	}

	public void ShowSelectDialog(string iMessage, Action<bool> iCallback)
	{
		ShowSelectDialog(null, iMessage, iCallback);
	}

	/// <summary>Opens the dialog with the labels set last; a dialog still open is replaced.</summary>
	public void ShowSelectDialog(string iTitle, string iMessage, Action<bool> iCallback)
	{
		mTitle = iTitle;
		mMessage = iMessage;
		mShownFirst = mFirst;
		mShownSecond = mSecond;
		mCallback = iCallback ?? (_ => { });
		Console.WriteLine("[dialog] " + Describe());
	}

	/// <summary>One line: title, message and the two choices, or empty when no dialog is open.</summary>
	public string Describe()
	{
		if (!IsOpen) { return string.Empty; }
		string title = string.IsNullOrEmpty(mTitle) ? string.Empty : mTitle + ": ";
		return title + mMessage + " [" + mShownFirst + " / " + mShownSecond + "]";
	}

	/// <summary>Closes the dialog and reports the choice: true for the first label.</summary>
	public void Answer(bool iFirst)
	{
		if (!IsOpen) { throw new InvalidOperationException("No dialog is open."); }
		Action<bool> callback = mCallback;
		string label = iFirst ? mShownFirst : mShownSecond;
		mCallback = null;
		mTitle = mMessage = mShownFirst = mShownSecond = null;
		Console.WriteLine("[dialog] answered " + label);
		callback(iFirst);
	}
}
