using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

public static class ExtensionMethods
{
	/// <summary>
	/// False when obj is null or of another type, otherwise func of obj.
	/// </summary>
	public static bool TypeCheck<T>(this T a, object obj, Func<T, bool> func)
	{
		if (!(obj is T))
			return false;
		return func((T)obj);
	}

	public static bool IsNullOrEmpty(this string value)
	{
		return string.IsNullOrEmpty(value);
	}

	public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
	{
		return source == null || !source.Any();
	}

	/// <summary>
	/// A uniformly random element, or the default value when there is none.
	/// </summary>
	public static T RandomOne<T>(this IEnumerable<T> source)
	{
		var list = source as IList<T> ?? source.ToList();
		if (list.Count == 0)
			return default(T);
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	/// <summary>
	/// Shuffles the list in place.
	/// </summary>
	public static void Shuffle<T>(this IList<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T value = list[i];
			list[i] = list[j];
			list[j] = value;
		}
	}

	/// <summary>
	/// A shuffled copy; the source is left as it is.
	/// </summary>
	public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source)
	{
		var list = source.ToList();
		list.Shuffle();
		return list;
	}

	public static TValue ValueAtOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
	{
		TValue value;
		dictionary.TryGetValue(key, out value);
		return value;
	}

	public static T ToEnum<T>(this string value) where T : struct, Enum
	{
		return (T)Enum.Parse(typeof(T), value);
	}

	public static string ToString<T>(this IEnumerable<T> source, string separator)
	{
		return string.Join(separator, source);
	}

	/// <summary>
	/// Each key is repeated in proportion to its roulette probability over the given slots,
	/// rounded, and at least once when its probability is above zero, so a rare key can still be
	/// drawn.
	/// </summary>
	public static List<TKey> CreateRouletteList<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, int slots) where TValue : IRouletteData
	{
		var list = new List<TKey>();
		foreach (var pair in dictionary)
		{
			if (pair.Value.rouletteProbability <= 0f)
				continue;
			int count = Math.Max(1, (int)Math.Round((double)pair.Value.rouletteProbability * slots));
			list.AddRange(Enumerable.Repeat(pair.Key, count));
		}
		return list;
	}

	/// <summary>
	/// The date comparisons convert both sides to UTC, so UTC and local times can be mixed.
	/// </summary>
	public static bool IsFuture(this DateTime dateTime)
	{
		return dateTime.ToUniversalTime() > DateTime.UtcNow;
	}

	public static bool IsPast(this DateTime dateTime)
	{
		return dateTime.ToUniversalTime() < DateTime.UtcNow;
	}

	public static bool IsFutureOf(this DateTime dateTime, DateTime other)
	{
		return dateTime.ToUniversalTime() > other.ToUniversalTime();
	}

	public static string RemoveControlCharacters(this string value)
	{
		return new string(value.Where(c => !char.IsControl(c)).ToArray());
	}

	public static T DeserializeObject<T>(this string json, JsonConverter converter = null)
	{
		if (converter == null)
			return JsonConvert.DeserializeObject<T>(json);
		return JsonConvert.DeserializeObject<T>(json, converter);
	}

	/// <summary>
	/// False, with result left at its default, when the text does not parse to a value.
	/// </summary>
	public static bool TryDeserializeObject<T>(this string json, out T result, JsonConverter converter = null)
	{
		result = default(T);
		try
		{
			result = json.DeserializeObject<T>(converter);
		}
		catch (Exception)
		{
			return false;
		}
		return result != null;
	}
}
