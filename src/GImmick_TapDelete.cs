/*
 * A one-shot tappable that plays tapSE, marks its gimmick finished and destroys itself. If the
 * gimmick is already finished in Awake, the object is destroyed without base.Awake, so it never
 * registers with GimmickManager.
 */
using UnityEngine;


public class GImmick_TapDelete : GimmickController_Base {
	public	SEList		tapSE;
	
	private Gimmick mGimmick;

	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped(iTapBehaviour);
		
		playSE(tapSE);
		
		thisDelete ();
	}
	
	protected override void Awake()
	{
		mGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
		
		if(mGimmick.isFinish() )
		{
			Destroy (this.gameObject);
		}
		else
		{
			base.Awake ();
		}
	}

	protected virtual void thisDelete()
	{
		mGimmick.setFinish (true);
		Destroy (this.gameObject);
	}
}
