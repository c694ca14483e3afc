/// <summary>
/// Names four scenes; a default-initialized value reads as TITLE, the zero member.
/// </summary>
public enum Scene
{
	TITLE,
	MAIN,
	ENDING,
	OPENING
}
