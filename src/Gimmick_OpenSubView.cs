using UnityEngine;

public class Gimmick_OpenSubView : GimmickController_Base {

	/// <summary>
	/// The name of the subview.
	/// </summary>
	public string addViewStringID = string.Empty;

	/// <summary>
	/// Raises the tapped event.
	/// </summary>
	/// <param name="iTapBehaviour">I tap behaviour.</param>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		openView();
	}
	
	/// <summary>
	/// Opens the subview.
	/// </summary>
	private void openView()
	{
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(addViewStringID,false);
	}
}
