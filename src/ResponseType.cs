/// <summary>
/// 応答タイプ。
/// </summary>
public enum ResponseType
{
	NONE,
	CLOSE,
	YES_OR_NO,
	OK,
};
