/// <summary>
/// Seven transition kinds; NONE is zero and so the default value.
/// </summary>
public enum TransitionType
{
	NONE,
	RIGHT,
	LEFT,
	ZOOM_IN,
	FADE_IN,
	FADE_OUT,
	BLACK_FADE
}
