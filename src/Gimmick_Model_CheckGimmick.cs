/*
 * Destroys its object once the gimmick with keyGimmickID is finished. It checks in Awake and again
 * when an update for that gimmick arrives, and the check itself lives in the private parameterless
 * onOtherGimmickUpdate.
 */
using UnityEngine;

public class Gimmick_Model_CheckGimmick : GimmickController_Base
{
	
	public int keyGimmickID;
	
	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate (iFinishedGimmick);
	
		if(iFinishedGimmick.getID () != keyGimmickID )
		{
			return;
		}
		
		onOtherGimmickUpdate();
	}


	
	protected override void Awake ()
	{
		base.Awake ();
		
		onOtherGimmickUpdate();
	}

	private void onOtherGimmickUpdate()
	{
		Gimmick aKeyGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance ().GetGimmick (keyGimmickID);

		if (aKeyGimmick.isFinish ())
		{
			Destroy(this.gameObject);
		}
	}
}
