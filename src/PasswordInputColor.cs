/*
 * Colour padlock button: after the base input handling it passes itself to the nearest
 * Gimmick_PadLockWithColor up the hierarchy for checking, plays its tap sound and tells the
 * padlock whether this is the last button.
 */
using UnityEngine;

public class PasswordInputColor : InputNumber
{
    //文字
    public string	correctCharacter;

    public SEList	tapButtonSE;

    //最後のボタン？
    public bool isLast;

	//入力ハンドラー
	private Gimmick_PadLockWithColor mInputedHandler;

    private SoundManager mSoundManager;

	public string getCorrectCharacter()
	{
		return correctCharacter;
	}
	
	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler(iTapBehaviour);
		
		mInputedHandler.correctCheck(this);
        mSoundManager.PlaySE(tapButtonSE);
        // Overwritten on every tap, so the flag reflects only the most recently tapped button.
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
		// Walks up from this object itself to the root; if no ancestor has the padlock component
		// the handler stays null.
		for (Transform parent = transform; parent != null; parent = parent.parent) {
			mInputedHandler = parent.GetComponent<Gimmick_PadLockWithColor>();
			
			if (mInputedHandler != null) { break; }
		}
	}
}
