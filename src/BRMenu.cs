/*
 * Empty tap handlers, for single buttons and button groups, that menu subclasses override.
 */
using UnityEngine;

/// <summary>
/// メニュー。子のボタンのタップを受け取る。
/// </summary>
public class BRMenu : MonoBehaviour
{
	public virtual void OnButtonActionHandler(BRMenuButton iButton)
	{
	}

	public virtual void OnButtonActionHandler(ButtonGroup iButtonGroup)
	{
	}
}
