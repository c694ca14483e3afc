/// <summary>
/// メニューの状態遷移。
/// </summary>
public enum MenuState
{
	BRING_IN,
	BOOT,
	DISMISS,
};
