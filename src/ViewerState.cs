/// <summary>
/// Five viewer states; OPEN, not CLOSE, is the zero default value.
/// </summary>
public enum ViewerState
{
	OPEN,
	CLOSE,
	TRANSITION,
	OPENING,
	CLOSING
}
