using UnityEngine;

/// <summary>
/// 矩形の領域。
/// </summary>
public class BR_RectArea : MonoBehaviour
{
	public float areaWidth;

	/// <summary>
	/// 領域の横幅を返す。
	/// </summary>
	public float getArea_Width()
	{
		return areaWidth;
	}
}
