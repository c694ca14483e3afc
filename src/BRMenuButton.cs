/*
 * After the base tap handling, the button finds the nearest BRMenu on itself or an ancestor,
 * caches it and passes itself to its handler. If none is found, nothing is called, and the search
 * repeats on the next tap.
 */
using UnityEngine;

/// <summary>
/// メニューのボタン。タップが終わったら自分か親の一番近いBRMenuに知らせる。
/// </summary>
public class BRMenuButton : TapBehaviour
{
	private BRMenu mMenu;

	public override void Tapped(ref RaycastHit iHit)
	{
		base.Tapped(ref iHit);
		if (!mMenu)
		{
			setMenu();
		}
		if (mMenu)
		{
			mMenu.OnButtonActionHandler(this);
		}
	}

	private void setMenu()
	{
		for (Transform tParent = transform; tParent != null; tParent = tParent.parent)
		{
			mMenu = tParent.GetComponent<BRMenu>();
			if (mMenu)
			{
				break;
			}
		}
	}
}
