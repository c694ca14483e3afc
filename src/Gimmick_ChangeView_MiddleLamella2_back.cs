/*
 * Runs a two-stage zoom into changeview_hole before changing view. The tap plays the sound, then
 * over 1 s scales the main viewer's first content child to 1.5×, moves it by -1.1 times this
 * object's world position, fades the hole sprite in and calls changeViewZoom. At 1.2 s, zoomUp
 * enlarges and moves the hole over 1.5 s, starts a black-fade switch to changeViewName and opens
 * the text window if one is set.
 */
using System;
using System.Collections;
using UnityEngine;


/// <summary>
/// ギミックとして値したViewの変更 : Middle ラメラ2 back用
/// </summary>
public class Gimmick_ChangeView_MiddleLamella2_back : GimmickController_Base
{
	public TransitionType transitionType;				//!< 変更タイプ
	public bool subView = false;						//!< サブ画面かどうか.
	public SEList changeViewSE;
	public Gimmick_ChengeView_Text mGimmick_ChengeView_Text;
	
	public GameObject changeview_hole;
	
	[ContextMenuItem("Check and Set", "checkChangeViewName")]
	public string changeViewName = string.Empty;

	
	public Gimmick_ChangeView_MiddleLamella2_back()
	{
		
	}
	
	/// <summary>
	/// Handles the tapped event.
	/// </summary>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		
		if(changeViewSE != SEList.NONE)
		{
			playSE(changeViewSE);
		}
		else
		{
			playSE(SEList.zoom_in);
		}
		
		float time = 1.0f;
		
		iTween.EaseType easeType = iTween.EaseType.linear;
		Hashtable scalearg =new Hashtable();
		scalearg.Add("x", 1.5f);
		scalearg.Add ("y", 1.5f);
		scalearg.Add ("z", 1);
		scalearg.Add("time", time);
		scalearg.Add("easetype", easeType);
		iTween.ScaleTo(SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild (0).gameObject, scalearg );
		
		Hashtable movearg =new Hashtable();
		// Unlike the second stage, this step uses world position, e.g. a world x of 2 moves the
		// content to local x -2.2.
		movearg.Add("x", this.transform.position.x * -1.1f );
		movearg.Add ("y", this.transform.position.y * -1.1f );
		movearg.Add ("z", 1);
		movearg.Add("time", time);
		movearg.Add("isLocal", true);
		movearg.Add("easetype", easeType);
		iTween.MoveTo( SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild (0).gameObject, movearg );
		
		Hashtable valuetoarg =new Hashtable();
		valuetoarg.Add("from", 0 );
		valuetoarg.Add ("to", 1 );
		valuetoarg.Add ("time", time);
		// iTween calls setViewControllerAlpha by name on each update with the tweened value, so
		// the method must keep that name and its float parameter.
		valuetoarg.Add("onupdate", "setViewControllerAlpha");
		iTween.ValueTo(this.gameObject, valuetoarg);
		// Fires 0.2 s after the 1 s first stage ends. Invoke resolves zoomUp by name.
		Invoke( "zoomUp",1.2f );
		
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeViewZoom();
	}
	
	/// <summary>
	/// Requires a SpriteRenderer on changeview_hole. Only the alpha of its colour is replaced, so
	/// the hue is kept.
	/// </summary>
	void setViewControllerAlpha(float iAlpha)
	{
		Color color = changeview_hole.GetComponent<SpriteRenderer>().color;
	    color.a = iAlpha;
	    changeview_hole.GetComponent<SpriteRenderer>().color = color;
	}
	
	public void zoomUp()
	{
		float time = 1.5f;
		
		Debug.Log("blackFadeZoom");
		
		iTween.EaseType easeType = iTween.EaseType.linear;
		
		Hashtable scalearg =new Hashtable();
		scalearg.Add("x", 3.0f);
		scalearg.Add ("y", 3.0f);
		scalearg.Add ("z", 1);
		scalearg.Add("time", time);
		scalearg.Add("easetype", easeType);
		// This stage animates the hole itself, scaling it to 3× and moving it by minus twice this
		// object's local position.
		iTween.ScaleTo(changeview_hole, scalearg );
		
		Hashtable movearg =new Hashtable();
		movearg.Add("x", this.transform.localPosition.x * -2f );
		movearg.Add ("y", this.transform.localPosition.y * -2f );
		movearg.Add ("z", 1);
		movearg.Add("time", time);
		movearg.Add("isLocal", true);
		movearg.Add("easetype", easeType);
		iTween.MoveTo( changeview_hole, movearg );
		
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(changeViewName, true, TransitionType.BLACK_FADE);
		
		if(mGimmick_ChengeView_Text != null)
		{
			mGimmick_ChengeView_Text.textWindow();
		}
	}
	
	protected override void Awake()
	{
		base.Awake ();
		checkChangeViewName ();
	}
	
	private void checkChangeViewName()
	{
		if (changeViewName.Contains ("View_")) {
			changeViewName = changeViewName.Replace ("View_", string.Empty);
		}
	}
}
