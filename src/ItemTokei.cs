/*
 * Logs each tap and otherwise behaves like its base ButtonGroup.
 */
using UnityEngine;

public class ItemTokei : ButtonGroup
{

	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		Debug.Log ("testtokei");
		base.Tapped (iTapBehaviour);
	}

}
