using System.Collections.Generic;

/// <summary>
/// Orders pairs by key only.
/// </summary>
public class KeyValuePairComparer<TKey, TValue> : IComparer<KeyValuePair<TKey, TValue>>
{
	public int Compare(KeyValuePair<TKey, TValue> x, KeyValuePair<TKey, TValue> y)
	{
		return Comparer<TKey>.Default.Compare(x.Key, y.Key);
	}
}
