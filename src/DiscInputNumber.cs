/*
 * Plays tapButtonSE after the base tap-exit handling of the input disc. In Awake it caches the
 * sound manager and finds the nearest Gimmick_PadLockWithDisc on itself or an ancestor.
 */
using UnityEngine;

public class DiscInputNumber : InputDisc
{		
	public SEList tapButtonSE;
	private Gimmick_PadLockWithDisc mInputedHandler;
	private SoundManager mSoundManager;
	
	public override void OnTappedExit(TapBehaviour iTapBehaviour)
	{
		base.OnTappedExit(iTapBehaviour);
		
		mSoundManager.PlaySE(tapButtonSE);
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		setInputedHandler();
		
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
	}
	
	private void setInputedHandler()
	{
		// Checks this object first, then each parent in turn. The field stays null if no
		// Gimmick_PadLockWithDisc exists up to the root.
		for(Transform iTransform = transform; iTransform != null; iTransform = iTransform.parent)
		{
			mInputedHandler = iTransform.GetComponent<Gimmick_PadLockWithDisc>();
			if(mInputedHandler != null)
			{
				break;
			}
		}
	}
}
