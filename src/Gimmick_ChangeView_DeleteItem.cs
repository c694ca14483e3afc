using UnityEngine;


/// <summary>
/// ギミックとして値したViewの変更
/// </summary>
public class Gimmick_ChangeView_DeleteItem : Gimmick_ChangeView
{
	public Gimmick_ChangeView_DeleteItem()
	{
		
	}
	
	/// <summary>
	/// Handles the tapped event.
	/// </summary>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
	}
}
