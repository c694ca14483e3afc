using UnityEngine;

public class Gimmick_GetItem : GimmickController_Base
{
	/// <summary>
	/// The get item I.
	/// </summary>
	public int getItemID;
		
	private Gimmick mGimmick;

	public SEList getItemSE;
		
	/// <summary>
	/// Raises the tapped event.
	/// </summary>
	/// <param name="iTapBehaviour">I tap behaviour.</param>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		
		itemGet();

	}
	
	protected override void Awake ()
	{
		mGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
		if(mGimmick.isFinish())
		{
			Destroy(this.gameObject);
			return;
		}
		
		base.Awake ();
	}
	
	/// <summary>
	/// Items the get.
	/// </summary>
	protected virtual void itemGet()

	{
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(getItemSE);
		
		Item aItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem(getItemID);
		
		Menu_ItemSlot.getInstance().addItem(aItem);
		
		mGimmick.setFinish(true);
		
		SingletonMonoBehaviour<UIWindowManager>.GetInstance().openItemWindow(this.gameObject, this.transform.position,  aItem);
		
		Destroy(this.gameObject);

    }
}
