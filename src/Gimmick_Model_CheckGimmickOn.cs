/*
 * Keeps its own object active only while the gimmick with keyGimmickID is finished. It checks in
 * Awake and whenever an update for that gimmick arrives.
 */
using UnityEngine;

public class Gimmick_Model_CheckGimmickOn : GimmickController_Base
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

		// The object is deactivated first and reactivated only on finish, so it stays inactive
		// whenever the key gimmick is unfinished.
		this.gameObject.SetActive (false);

		if (aKeyGimmick.isFinish ())
		{
			gameObject.SetActive(true);
		}
	}
}
