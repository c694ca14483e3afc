/*
 * Number padlock button that, after the base input handling, plays its tap sound; Awake looks up
 * the nearest Gimmick_PadLockWithNumbers above it.
 */
using UnityEngine;

public class PasswordInputNumber : InputNumber
{
    public SEList	tapButtonSE;
	
	//入力ハンドラー
	private Gimmick_PadLockWithNumbers mInputedHandler;

    private SoundManager mSoundManager;

	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler(iTapBehaviour);

        mSoundManager.PlaySE(tapButtonSE);
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		setInputedHandler();
        mSoundManager = SoundManager.GetInstance();
	}
	
	private void setInputedHandler()
	{
		// Checks this object first, then each parent up to the root, stopping at the first match.
		for (Transform parent = transform; parent != null; parent = parent.parent) {
			mInputedHandler = parent.GetComponent<Gimmick_PadLockWithNumbers>();
			
			if (mInputedHandler != null) { break; }
		}
	}
}
