/*
 * Every hook here is empty, and OnButtonActionHandler only forwards to TapDown, so a subclass that
 * overrides only TapDown handles both calls.
 */
using UnityEngine;

/// <summary>
/// 子のTapBehaviourのタップを受け取るグループ。
/// </summary>
public class ButtonGroup : MonoBehaviour
{
	/// <summary>
	/// 押された時に呼ばれる。
	/// </summary>
	public virtual void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		TapDown(iTapBehaviour);
	}

	public virtual void TapDown(TapBehaviour iTapBehaviour)
	{
	}

	public virtual void OnTappedExit(TapBehaviour iTapBehaviour)
	{
	}

	public virtual void TapUp(TapBehaviour iTapBehaviour)
	{
	}

	public virtual void Tapped(TapBehaviour iTapBehaviour)
	{
	}

	public virtual void TapPress(TapBehaviour iTapBehaviour)
	{
	}

	protected virtual void Awake()
	{
	}
}
