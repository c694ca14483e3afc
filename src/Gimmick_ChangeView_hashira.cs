/*
 * Handles a tap that switches views. For a main view, it zooms and slides the main viewer's first
 * view child, starts the zoom view change, and then swaps views with a black fade 1.5 seconds
 * later through change. For a sub view, it switches at once with no transition. Each tap also
 * plays a sound and opens the linked text window if one is set. Awake strips "View_" from
 * changeViewName before any switch uses it.
 */
using UnityEngine;

public class Gimmick_ChangeView_hashira : GimmickController_Base
{
	/// <summary>
	/// The type of the transition.
	/// </summary>
	public TransitionType transitionType;

	/// <summary>
	/// If true, the sub view.
	/// </summary>
	public bool subView;
	
	/// <summary>
	/// The name of the change view.
	/// </summary>
	[ContextMenuItem("Check and Set","checkChangeViewName")]
	public string changeViewName = string.Empty;

	public Gimmick_ChengeView_Text mGimmick_ChengeView_Text;

    public SEList changeViewSE;

	/// <summary>
	/// Raises the tapped event.
	/// </summary>
	/// <param name="iTapBehaviour">I tap behaviour.</param>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);		
        float aTime = 10.5f;
        if (subView == false)
        {
            Debug.Log("blackFadeZoom");
            iTween.EaseType aEaseType = iTween.EaseType.linear;
            // The tween runs for 10.5 seconds, much longer than the 1.5-second delay before change
            // fires, so the view swap happens while the zoom is still running.
            iTween.ScaleTo(SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild(0).gameObject,
                 iTween.Hash("x", 3.0F,
                             "y", 3.0F,
                             "z", 1,
                             "time", aTime,
                             "easetype",aEaseType
                             )
                 );
            // The x and y targets are the gimmick's local position negated and doubled; for
            // example, a gimmick at local (100, -50) moves the child to (-200, 100).
            iTween.MoveTo(SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild(0).gameObject,
                iTween.Hash("x", transform.localPosition.x * -2.0F,
                            "y", transform.localPosition.y * -2.0F,
                            "z", 1,
                            "time", aTime,
                            "isLocal", true,
                            "easetype", aEaseType
                            )
                );
            
            Invoke("change", 1.5f);
            
            SingletonMonoBehaviour<ViewerManager>.GetInstance().changeViewZoom();

        }
        else
        {
            SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(changeViewName, false, TransitionType.NONE);
        }

      

        // default(SEList) is the enum's zero value, which this code treats as unset and replaces
        // with zoom_in.
        if (changeViewSE == default(SEList))
		{
			playSE(SEList.zoom_in);
		}
		else
		{
			playSE(changeViewSE);
		}

		if(mGimmick_ChengeView_Text != null)
		{
			mGimmick_ChengeView_Text.textWindow();
		}
	}

    public void change ()
    {
        SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(changeViewName, true, TransitionType.BLACK_FADE);
    }

    protected override void Awake()
    {
        base.Awake();
        checkChangeViewName();
    }

	/// <summary>
	/// This also runs from the inspector context menu on changeViewName. Replace removes every
	/// occurrence, so "View_Room" becomes "Room", and a name that is already stripped stays the
	/// same.
	/// </summary>
	private void checkChangeViewName()
	{
		if(changeViewName.Contains("View_"))
		{
			changeViewName = changeViewName.Replace("View_",string.Empty);
		}
	}
}
