/// <summary>
/// 部屋の明るさの状態。
/// </summary>
public enum BrightnessState
{
	/// <summary>
	/// The four values cover each combination of the light and the curtain being on or off.
	/// </summary>
	LIGHT_OFF_CURTAIN_OFF,
	LIGHT_OFF_CURTAIN_ON,
	LIGHT_ON_CURTAIN_OFF,
	LIGHT_ON_CURTAIN_ON,
};
