/*
 * Holds one value of any type on a GameObject; GetData returns default when the value is null or
 * of another type.
 */
using UnityEngine;

/// <summary>
/// オブジェクトに任意のデータを持たせる。
/// </summary>
public class ObjectInfomation : MonoBehaviour
{
	private object mData;

	public void SetData(object iData)
	{
		mData = iData;
	}

	public T_TYPE GetData<T_TYPE>()
	{
		return mData is T_TYPE ? (T_TYPE)mData : default(T_TYPE);
	}
}
