/*
 * Removes its object once the gimmick with checkGimmickID is finished. updateStatus runs once in
 * Awake and again whenever onOtherGimmickUpdate reports a change to that same gimmick; updates for
 * any other ID are ignored.
 */
using UnityEngine;

public class Gimmick_Destroy_CheckGimmick : GimmickController_Base {
		
	/// <summary>
	/// The check gimmick I.
	/// </summary>
	public int checkGimmickID;

	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate (iFinishedGimmick);
		
		if(checkGimmickID != iFinishedGimmick.getID())
		{
			return;
		}
			
		updateStatus();
	}

	/// <summary>
	/// Raises the tapped exit event.
	/// </summary>
	/// <param name="iTapBehaviour">I tap behaviour.</param>
	public override void OnTappedExit (TapBehaviour iTapBehaviour)
	{
		base.OnTappedExit (iTapBehaviour);
	}

	protected override void Awake ()
	{
        base.Awake();

        updateStatus();		
	}    

    private void updateStatus()
    {
        Gimmick aCheckGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(checkGimmickID);

        // An ID that resolves to no gimmick is handled the same way as a finished gimmick, and the
        // object is destroyed.
        if(aCheckGimmick == null )
        {
            Destroy(this.gameObject);
            return;
        }

        if (aCheckGimmick.isFinish())
        {
            Destroy(this.gameObject);
        }
    }
}
