/*
 * A menu that starts in BOOT after Awake; Update calls bootUpdate every frame until a subclass
 * changes mMenuState.
 */
using UnityEngine;

/// <summary>
/// 状態を持つメニュー。BOOTの間は毎フレームbootUpdateを呼ぶ。
/// </summary>
public class BRTransitionMenu : BRMenu
{
	protected MenuState mMenuState;

	protected virtual void Awake()
	{
		mMenuState = MenuState.BOOT;
	}

	public virtual void bootUpdate()
	{
	}

	private void Update()
	{
		if (mMenuState == MenuState.BOOT)
		{
			bootUpdate();
		}
	}
}
