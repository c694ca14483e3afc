/// <summary>
/// Two transition states; a default-initialized value reads as IDLE.
/// </summary>
public enum TransitionState
{
	IDLE,
	IN
}
