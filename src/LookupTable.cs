using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A keyed table; Lookup gives the default value for a missing key, and enumerating it yields the
/// values.
/// </summary>
public class LookupTable<TKey, TValue> : IEnumerable<TValue>
{
	public Dictionary<TKey, TValue> Table { get; private set; }

	public LookupTable()
	{
		Table = new Dictionary<TKey, TValue>();
	}

	public LookupTable(IEnumerable<KeyValuePair<TKey, TValue>> pairs) : this()
	{
		foreach (var pair in pairs)
			AddKeyValuePair(pair.Key, pair.Value);
	}

	public void AddKeyValuePair(TKey key, TValue value)
	{
		Table.Add(key, value);
	}

	public TValue Lookup(TKey key)
	{
		return Table.ValueAtOrDefault(key);
	}

	public void RemoveKeys(IEnumerable<TKey> keys)
	{
		foreach (var key in keys)
			Table.Remove(key);
	}

	public void Clear()
	{
		Table.Clear();
	}

	public IEnumerator<TValue> GetEnumerator()
	{
		return Table.Values.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
