/*
 * Keeps its first child hidden until every gimmick in gimmickIds is finished, and then shows it.
 * It rechecks in Awake and whenever an update names a listed gimmick. An empty list counts as all
 * finished, so in that case the child is shown straight away.
 */
using UnityEngine;

public class Gimmick_Model_CheckGimmickAllOff : GimmickController_Base
{
	public int[] gimmickIds;
	
	public override void onOtherGimmickUpdate (Gimmick iFinishedGimmick)
	{
		Debug.Log("overrideonOtherGimmickUpdate");
		
		base.onOtherGimmickUpdate (iFinishedGimmick);

		bool aIsExist = false;
		foreach (int aId in gimmickIds)
		{
			if(iFinishedGimmick.getID () == aId)
			{
				aIsExist = true;
			}
		}
		
		if(aIsExist)
		{
			onOtherGimmickUpdate();
		}
	}
	
	protected override void Awake ()
	{
		base.Awake ();
		
		
		onOtherGimmickUpdate();
	}
	
	private void onOtherGimmickUpdate()
	{
		Debug.Log("onOtherGimmickUpdate");
		
		bool aIsFinished = true;
		foreach (int aId in gimmickIds)
		{
			if(!SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(aId).isFinish())
			{
				aIsFinished = false;
			}
		}
		
		if(!aIsFinished)
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}
		else
		{
			transform.GetChild(0).gameObject.SetActive(true);
		}
	}
}
