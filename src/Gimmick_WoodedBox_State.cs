/// <summary>
/// 木箱の状態。
/// </summary>
public enum Gimmick_WoodedBox_State
{
	OPEN,
	CLOSE,
};
