using UnityEngine;

public class Gimmick_OpenClose_CheckGimmick : Gimmick_OpenClose {

	/// <summary>
	/// The check gimmick I.
	/// </summary>
	public int checkGimmickID;

    public SEList lockSE;

	/// <summary>
	/// 開始時処理
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		updateStatus ();
	}

	/// <summary>
	/// Ons the other gimmick update.
	/// </summary>
	/// <param name="iFinishedGimmick">I finished gimmick.</param>
	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate (iFinishedGimmick);
		
		if(checkGimmickID != iFinishedGimmick.getID())
		{
			return;
		}
			
		updateStatus();
	}

    public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
    {
        base.OnButtonActionHandler(iTapBehaviour);


        updateStatus();

        if(isOpen() == false)
        {
            Debug.Log("hoho");
            playSE(lockSE);
        }
    }

	/// <summary>
	/// ステータス更新
	/// </summary>
	private void updateStatus()
	{
		Gimmick aCheckGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(checkGimmickID);
		if(aCheckGimmick.isFinish())
		{
			open();
		}
		else
		{
			close();
		}
	}
	
}
