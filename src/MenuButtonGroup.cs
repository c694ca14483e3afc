/*
 * Forwards every tap event of this button group to the nearest BRMenu on itself or a parent, which
 * then handles the button. The menu is looked up in Awake and again on later taps if none was
 * found, so a group that is placed under a menu later still reaches it.
 */
using UnityEngine;

public class MenuButtonGroup : ButtonGroup
{
	private BRMenu mMenu;

	public override void TapDown(TapBehaviour iTapBehaviour)
	{
		base.TapDown (iTapBehaviour);
		if (!mMenu)
		{
			SetMenu();
		}
		if (!mMenu)
		{
			Debug.Log("nothing parent menu");
			return;
		}
		// Each of TapDown, TapUp, Tapped and TapPress forwards the event, so a menu can receive
		// several calls for one touch.
		mMenu.OnButtonActionHandler(this);
	}

	public override void TapUp(TapBehaviour iTapBehaviour)
	{
		base.TapUp (iTapBehaviour);

		if (!mMenu)
		{
			SetMenu();
		}
		if (!mMenu)
		{
			Debug.Log("nothing parent menu");
			return;
		}
		mMenu.OnButtonActionHandler(this);
	}

	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		if (!mMenu)
		{
			SetMenu();
		}
		if (!mMenu)
		{
			Debug.Log("nothing parent menu");
			return;
		}
		mMenu.OnButtonActionHandler(this);
	}

	public override void TapPress(TapBehaviour iTapBehaviour)
	{
		base.TapPress (iTapBehaviour);
		if (!mMenu)
		{
			SetMenu();
		}
		if (!mMenu)
		{
			Debug.Log("nothing parent menu");
			return;
		}
		mMenu.OnButtonActionHandler(this);
	}

	public void SetMenu()
	{
		// Stops at the first BRMenu found from this object upward; if there is none, mMenu is left
		// null.
		for (Transform tParent = transform; tParent != null; tParent = tParent.parent)
		{
			mMenu = tParent.GetComponent<BRMenu>();
			if (mMenu != null)
			{
				break;
			}
		}
	}

	public void SetMenu(BRMenu iMenu)
	{
		mMenu = iMenu;
	}


	protected override void Awake()
	{
		base.Awake ();
		mMenu = null;
		SetMenu();
	}

}
