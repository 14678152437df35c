/// <summary>
/// Enumerates transition progress; IDLE is zero, the default value.
/// </summary>
public enum TransitionState{
	IDLE,
	IN,
}

/// <summary>
/// NONE is zero, so unset fields mean no transition.
/// </summary>
public enum TransitionType{
	NONE,
	RIGHT,
	LEFT,
	ZOOM_IN,
	FADE_IN,
	FADE_OUT
}
