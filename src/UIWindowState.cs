/*
 * Window visibility states; CLOSE is zero, so unset fields default closed.
 */
using UnityEngine;

public enum UIWindowState {
	CLOSE,
	OPEN,
	CLOSING,
	OPENING
}
