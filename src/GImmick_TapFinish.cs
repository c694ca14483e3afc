/*
 * Swaps between unFinishObject and finishObject according to its gimmick's finish flag. It sets
 * them in Awake and again on every gimmick update broadcast, whichever gimmick changed.
 */
using UnityEngine;


/// <summary>
/// ギミック : タップしたら終了状態にする.
/// </summary>
public class GImmick_TapFinish : GimmickController_Base
{						
	public GameObject unFinishObject;			//!< 完了前オブジェクト.
	public GameObject finishObject;				//!< 完了後オブジェクト

	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped(iTapBehaviour);
		
		// すでに終わっていたら終了.
		if(isFinish())
		{
			return;
		}
		
		// setFinish makes GimmickManager call onOtherGimmickUpdate on every registered controller,
		// this one included, and that call flips the two objects.
		Gimmick gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(getID());
		gimmick.setFinish(true);
	}
	
	/// <summary>
	/// ギミックが更新したときに更新情報取得.
	/// </summary>
	private void updateStatus()
	{
		bool finished = isFinish ();
		
		// Either object may be left unassigned; each is toggled only if it is present.
		if(unFinishObject)
		{
			unFinishObject.SetActive(!finished);
		}
		
		if(finishObject)
		{
			finishObject.SetActive(finished);
		}
	}

	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate (iFinishedGimmick);
		
		bool finished = isFinish ();
		
		if(unFinishObject)
		{
			unFinishObject.SetActive(!finished);
		}
		
		if(finishObject)
		{
			finishObject.SetActive(finished);
		}
	}

	protected override void Awake()
	{
		base.Awake ();
		updateStatus();
	}

}
