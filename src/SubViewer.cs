/*
 * Secondary viewer whose blind object is shown whenever a view opens and hidden when it closes; a
 * downward flick closes it.
 */
using UnityEngine;

public class SubViewer : Viewer
{
	public GameObject blind;

	public override void flick_down ()
	{
		close();
	}

	public override void changeView(int iViewID, TransitionType iTransitionType)
	{
		// Resolves the ID to a View and goes through the View overload, so the blind is shown on
		// every path.
		this.changeView(mViews.GetView(iViewID), iTransitionType);
	}
	
	public override void changeView(string iStringID, TransitionType iTransitionType)
	{
		this.changeView(mViews.GetView(iStringID), iTransitionType);
	}
	
	public override void changeView(View iChangeView, TransitionType iTransitionType)
	{
		base.changeView(iChangeView, iTransitionType);

		blind.SetActive(true);
	}

	public override void close()
	{
		Debug.Log("close");
		// Closes with no transition effect, then hides the blind.
		base.close(TransitionType.NONE);
		blind.SetActive(false);
	}
	
	protected override void	Awake()
	{
		base.Awake();
	}
	
	/// <summary>
	/// Closes the viewer when the tapped button is named "close"; other buttons are ignored.
	/// </summary>
	private void	onTappedHandler(BR_Button iButton)
	{
		if (iButton.name == "close") {
			close();
		}
	}
}
