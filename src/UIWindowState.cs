/// <summary>
/// Four window states, with CLOSE as the zero default value.
/// </summary>
public enum UIWindowState
{
	CLOSE,
	OPEN,
	CLOSING,
	OPENING
}
