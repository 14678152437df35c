using UnityEngine;
using UnityEngine.UI;

public enum ViewerManagerState
{
	STOP,
	INPUT,
	TRANSITION
}

/// <summary>
/// OPEN is 0 here, unlike UIWindowState, so defaults differ.
/// </summary>
public enum ViewerState
{
	OPEN,
	CLOSE,
	TRANSITION,
	OPENING,
	CLOSING
}
