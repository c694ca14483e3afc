/*
 * A view-change gimmick with a delayed main-view switch. On tap it starts a slow zoom of the main
 * viewer's first content child, calls changeViewZoom at once, and 1.5 s later runs change, which
 * does the black-fade switch to changeViewName. A sub-view gimmick switches at once with no
 * transition. Sound and text window follow the same rules as in Gimmick_ChangeView.
 */
using System;
using System.Collections;
using UnityEngine;


/// <summary>
/// ギミックとして値したViewの変更
/// </summary>
public class Gimmick_ChangeView_Deck2_back : GimmickController_Base
{
	public TransitionType transitionType;				//!< 変更タイプ
	public bool subView = false;						//!< サブ画面かどうか.
	public SEList changeViewSE;
	public Gimmick_ChengeView_Text mGimmick_ChengeView_Text;
	
	[ContextMenuItem("Check and Set", "checkChangeViewName")]
	public string changeViewName = string.Empty;
	
	public Gimmick_ChangeView_Deck2_back()
	{
		
	}
	
	/// <summary>
	/// Handles the tapped event.
	/// </summary>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		
		// The linear zoom lasts 10.5 s, so when the switch fires at 1.5 s it has covered one
		// seventh of its change.
		float time = 10.5f;
		if(subView == false)
		{
			Debug.Log("blackFadeZoom");
			
			iTween.EaseType easeType = iTween.EaseType.linear;
			
			Hashtable scalearg =new Hashtable();
			scalearg.Add("x", 3.0f);
			scalearg.Add ("y", 3.0f);
			scalearg.Add ("z", 1);
			scalearg.Add("time", time);
			scalearg.Add("easetype", easeType);
			iTween.ScaleTo(SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild (0).gameObject, scalearg );
			
			Hashtable movearg =new Hashtable();
			movearg.Add("x", this.transform.localPosition.x * -2f );
			movearg.Add ("y", this.transform.localPosition.y * -2f );
			movearg.Add ("z", 1);
			movearg.Add("time", time);
			movearg.Add("isLocal", true);
			movearg.Add("easetype", easeType);
			iTween.MoveTo( SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild (0).gameObject, movearg );
			
			// Invoke looks up change by name, so renaming that method leaves the view unchanged.
			Invoke( "change",1.5f );
			
			SingletonMonoBehaviour<ViewerManager>.GetInstance().changeViewZoom();
		}
		else
		{
			SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(changeViewName, false, TransitionType.NONE);
		}
		
		if(changeViewSE != SEList.NONE)
		{
			playSE(changeViewSE);
		}
		else
		{
			playSE(SEList.zoom_in);
		}
		
		if(mGimmick_ChengeView_Text != null)
		{
			mGimmick_ChengeView_Text.textWindow();
		}
	}
	
	public void change()
	{
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(changeViewName, true, TransitionType.BLACK_FADE);
	}
	
	protected override void Awake()
	{
		base.Awake ();
		checkChangeViewName ();
	}
	
	/// <summary>
	/// Strips every "View_" from the name, both in Awake and from the inspector context menu.
	/// </summary>
	private void checkChangeViewName()
	{
		if(changeViewName.Contains("View_"))
		{
			changeViewName = changeViewName.Replace("View_", string.Empty);
		}
	}
	
	
}
