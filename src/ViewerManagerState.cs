/// <summary>
/// Three manager states; an unassigned field of this type reads STOP.
/// </summary>
public enum ViewerManagerState
{
	STOP,
	INPUT,
	TRANSITION
}
