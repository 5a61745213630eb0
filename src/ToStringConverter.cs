using System;
using Newtonsoft.Json;

/// <summary>
/// Writes an enum value as its name and reads the name back.
/// </summary>
public class ToStringConverter<T> : JsonConverter where T : struct, Enum
{
	public override bool CanConvert(Type objectType)
	{
		return objectType == typeof(T);
	}

	public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
	{
		return Enum.Parse(typeof(T), reader.Value.ToString());
	}

	public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	{
		writer.WriteValue(value.ToString());
	}
}
