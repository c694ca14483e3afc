/// <summary>
/// 体 : 明度調整カーテン.
/// </summary>
public class Gimmick_BrightnessCurtain : Gimmick_UseItem
{		
	private BrightnessManager mBrightnessManager;
	
	/// <summary>
	/// Lets the Gimmick_UseItem tap logic run first, then asks BrightnessManager to update its
	/// state.
	/// </summary>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		
		mBrightnessManager.updateState();
	}

	protected override void Awake()
	{
		base.Awake();
		// Cached after base setup, because Tapped relies on it.
		mBrightnessManager = SingletonMonoBehaviour<BrightnessManager>.GetInstance();
	}
}
