/*
 * On a load where its own gimmick is not finished yet, picks one entry of gimmickIds at random to
 * stay untouched and marks every other listed gimmick finished. It then marks its own gimmick
 * finished, which skips this step on later loads.
 */
using UnityEngine;


public class Gimmick_Model_RandomGimmickAll : GimmickController_Base
{
	public int[] gimmickIds;
	
	protected override void Awake ()
	{
		base.Awake ();
		
		onOtherGimmickUpdate();
	}


	private void onOtherGimmickUpdate()
	{
			
		if (!SingletonMonoBehaviour<Gimmicks>.GetInstance ().GetGimmick (id).isFinish ())
		{
			int aIndex = Random.Range(0, gimmickIds.Length);
			int i = 0;
			foreach (int aId in gimmickIds)
			{

				if (aIndex != i)
				{
					SingletonMonoBehaviour<Gimmicks>.GetInstance ().GetGimmick (aId).setFinish (true);
				}
				i++;
			}
            SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);

        }
	}
}
