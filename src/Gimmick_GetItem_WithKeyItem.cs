using UnityEngine;

public class Gimmick_GetItem_WithKeyItem : Gimmick_GetItem {
	/// <summary>
	/// The key item I.
	/// </summary>
	public string keyItemID;
	
	/// <summary>
	/// if ture, delete key item.
	/// </summary>
	public bool deleteKeyItem;
	
	/// <summary>
	/// The dont get messege.
	/// </summary>
	public string dontGetMessege;
	public string dontGetMessegeEnglish;

	public SEList getSE;

	public SEList ungetSE;

	protected override void itemGet ()
	{
		if(isKeyItemSelected())
		{
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(getSE);
			base.itemGet();
		}
	}
	
	private bool isKeyItemSelected()
	{
		GimmickManager aGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance(); 
		if(aGimmickManager.isSelectedKeyItem(keyItemID,deleteKeyItem))
		{
			return true;
		}
		else
		{	
			playSE(ungetSE);
			if(dontGetMessege != string.Empty)
			{
				SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, dontGetMessege);
			}
		}
		
		return false;
		
	}
}
