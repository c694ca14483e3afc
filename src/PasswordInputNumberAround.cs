/*
 * Number padlock button that plays its tap sound after the base handling and tells the nearest
 * Gimmick_PadLockWithNumbers above it whether it is the last button.
 */
using UnityEngine;

public class PasswordInputNumberAround : InputNumber
{
    public SEList	tapButtonSE;

    //最後のボタン？
    public bool isLast;
	
	//入力ハンドラー
	private Gimmick_PadLockWithNumbers mInputedHandler;

    private SoundManager mSoundManager;
	
	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler(iTapBehaviour);

        mSoundManager.PlaySE(tapButtonSE);
        // Set on every tap, so the padlock sees the flag of whichever button was tapped most
        // recently.
        mInputedHandler.isButtonPushCheck = isLast;
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		setInputedHandler();
        mSoundManager = SoundManager.GetInstance();
	}
	
	private void setInputedHandler()
	{
		// Searches from this object upward; the handler stays null if no ancestor has the
		// component.
		for (Transform parent = transform; parent != null; parent = parent.parent) {
			mInputedHandler = parent.GetComponent<Gimmick_PadLockWithNumbers>();
			
			if (mInputedHandler != null) { break; }
		}
	}
}
