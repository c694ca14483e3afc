/*
 * Destroys its object once the item with keyItemID is unlocked. It checks in Awake and after every
 * gimmick update, no matter which gimmick changed.
 */
using UnityEngine;

public class Gimmick_Model_CheckItem : GimmickController_Base {
	public int keyItemID;

	private Item mKeyItem;
	
	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate (iFinishedGimmick);
		
		updateStatus ();
	}
	
	private void updateStatus()
	{
		if(mKeyItem.isUnLock())
		{
			Destroy(this.gameObject);
		}
	}
	
	protected override void Awake ()
	{
		base.Awake ();
		mKeyItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem(keyItemID);
		updateStatus ();
	}
}
