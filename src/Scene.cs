/*
 * Enumerates scene identifiers, valued from zero in the order listed.
 */
using UnityEngine;

public enum Scene{
	DALRIMEX_LOGO,
	PROJECT_LOGO,
	TITLE,
	MAIN,
	ENDING,
}
