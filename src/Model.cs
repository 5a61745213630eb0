using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A model kept in PlayerPrefs as JSON under its type name, or under a given key. Save stores it
/// compressed through CompressionExtension unless compressed is false, in which case the plain
/// JSON is stored; loading tells the two forms apart by the text itself, so either loads again.
/// </summary>
public abstract class Model<T> where T : Model<T>, new()
{
	static string KeyOrDefault(string key)
	{
		return key ?? typeof(T).Name;
	}

	/// <summary>
	/// The stored model, or a new one when none is stored or it cannot be read.
	/// </summary>
	public static T Load(JsonConverter converter)
	{
		return LoadOrCreate(null, converter);
	}

	public static T Load(bool compressed, string key)
	{
		return LoadOrCreate(key, null);
	}

	public static bool TryLoad(JsonConverter converter, out T model)
	{
		return TryLoad(null, converter, out model);
	}

	static T LoadOrCreate(string key, JsonConverter converter)
	{
		T model;
		if (TryLoad(key, converter, out model))
			return model;
		return new T();
	}

	static bool TryLoad(string key, JsonConverter converter, out T model)
	{
		model = null;
		string text = PlayerPrefs.GetString(KeyOrDefault(key));
		if (text.IsNullOrEmpty())
			return false;

		try
		{
			model = text.StartsWith("{") ? text.DeserializeObject<T>(converter) : text.DecompressObject<T>(converter);
		}
		catch (Exception e)
		{
			CustomDebug.LogWarning("Could not load " + KeyOrDefault(key) + ": " + e.Message);
			model = null;
		}
		return model != null;
	}

	public void Save(bool compressed = true, string key = null)
	{
		string text = compressed ? this.CompressObject() : JsonConvert.SerializeObject(this);
		PlayerPrefs.SetString(KeyOrDefault(key), text);
	}

	public void Delete(string key = null)
	{
		PlayerPrefs.DeleteKey(KeyOrDefault(key));
	}
}
