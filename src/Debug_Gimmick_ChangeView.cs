/*
 * On tap, switches the viewer straight to changeViewName with no animation or sound, passing
 * TransitionType.NONE whatever transitionType holds. Awake first strips every "View_" from the
 * name, so "View_Hall" becomes "Hall". The inspector context menu runs the same step.
 */
using System;
using UnityEngine;


/// <summary>
/// ギミックとして値したViewの変更
/// </summary>
public class Debug_Gimmick_ChangeView : GimmickController_Base
{
	public TransitionType transitionType;				//!< 変更タイプ
	public bool subView = false;						//!< サブ画面かどうか.
	public SEList changeViewSE;
	public Gimmick_ChengeView_Text mGimmick_ChengeView_Text;

	[ContextMenuItem("Check and Set", "checkChangeViewName")]
	public string changeViewName = string.Empty;

	/// <summary>
	/// Handles the tapped event.
	/// </summary>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(changeViewName, true, TransitionType.NONE);
	}
	
	protected override void Awake()
	{
		base.Awake ();
		checkChangeViewName ();
	}

	private void checkChangeViewName()
	{
		if (changeViewName.Contains("View_"))
		{
			changeViewName = changeViewName.Replace("View_", string.Empty);
		}
	}




}
