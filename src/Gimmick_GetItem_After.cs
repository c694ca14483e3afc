/*
 * Extends item pickup so that, after the base pickup, it can also open or close a linked
 * open-close object and mark the gimmick with gimmickID finished. The object is looked up by a
 * name built from gimmickID padded to three digits; for example, 7 gives "Gimmick_007_OpneClose".
 */
using UnityEngine;

public class Gimmick_GetItem_After : Gimmick_GetItem {
	public int gimmickID;
	public bool afterOpen;
	public bool afterClose;
	protected override void itemGet ()
	{
		base.itemGet();
		
		if(afterOpen)
		{
			GameObject.Find("Gimmick_"+gimmickID.ToString("D3")+"_OpneClose").GetComponent<Gimmick_OpenClose>().otherOpen();
			Gimmick aGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(gimmickID);
			aGimmick.setFinish(true);
			SingletonMonoBehaviour<GimmickManager>.GetInstance().updateActiveGimmickControllers(aGimmick);

		}
		
		// If both afterOpen and afterClose are set, the object is opened and then closed, so it
		// ends up closed.
		if(afterClose)
		{
			GameObject.Find("Gimmick_"+gimmickID.ToString("D3")+"_OpneClose").GetComponent<Gimmick_OpenClose>().otherClose();

			Gimmick aGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(gimmickID);
			aGimmick.setFinish(true);
			SingletonMonoBehaviour<GimmickManager>.GetInstance().updateActiveGimmickControllers(aGimmick);
		}
	}
}
