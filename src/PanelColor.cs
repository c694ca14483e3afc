/// <summary>
/// パネルの色。
/// </summary>
public enum PanelColor
{
	A,
	N,
	G,
};
