/*
 * Works like MenuButtonGroup, forwarding every tap event to the nearest parent BRMenu. Each
 * completed tap also swaps which of two objects is shown, starting with tokei_nasi in front.
 */
using UnityEngine;

public class MenuButtonGroupItemTokei : ButtonGroup
{
	private BRMenu mMenu;
	public GameObject tokei_nasi;
	public GameObject tokei_nasi_ura;
	/// <summary>
	/// True while tokei_nasi is shown, so the first tap shows tokei_nasi_ura.
	/// </summary>
	private bool isFront = true;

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
		// The swap happens before the menu lookup, so it works even when no menu is found.
		if(isFront){
			isFront = false;
			tokei_nasi.SetActive(false);
			tokei_nasi_ura.SetActive(true);
		}else{
			isFront = true;
			tokei_nasi.SetActive(true);
			tokei_nasi_ura.SetActive(false);
		}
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
		// Uses the same upward search as MenuButtonGroup, stopping at the first BRMenu.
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
