/*
 * Builds a dictionary keyed by each value's getID(), from an array or from one value, skipping
 * null values and values whose ID equals iInvalid; Get returns default(T_VALUE) rather than
 * throwing when a key is missing.
 */
using System.Collections.Generic;

/// <summary>
/// IDで引ける辞書。無効なIDとnullは登録しない。
/// </summary>
[System.Serializable]
public class IIdentifiableDictionary<T_KEY, T_VALUE> : Dictionary<T_KEY, T_VALUE>
	where T_VALUE : IIdentifiable<T_KEY>
{
	public IIdentifiableDictionary(T_VALUE[] iList, T_KEY iInvalid)
	{
		foreach (T_VALUE tValue in iList)
		{
			add(tValue, iInvalid);
		}
	}

	public IIdentifiableDictionary(T_VALUE iValue, T_KEY iInvalid)
	{
		add(iValue, iInvalid);
	}

	/// <summary>
	/// キーに対応する値、なければ既定値を返す。
	/// </summary>
	public T_VALUE Get(T_KEY iKey)
	{
		T_VALUE tValue;
		return TryGetValue(iKey, out tValue) ? tValue : default(T_VALUE);
	}

	private void add(T_VALUE iValue, T_KEY iInvalid)
	{
		if (iValue == null)
		{
			return;
		}
		T_KEY tKey = iValue.getID();
		if (EqualityComparer<T_KEY>.Default.Equals(tKey, iInvalid))
		{
			return;
		}
		// Dictionary.Add throws ArgumentException when two values share an ID.
		Add(tKey, iValue);
	}
}
