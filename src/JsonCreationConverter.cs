using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Reads a T from its JSON object through Create. Writing is left to the default serializer, whose
/// shape Create reads back.
/// </summary>
public abstract class JsonCreationConverter<T> : JsonConverter
{
	protected abstract T Create(Type objectType, JObject jObject);

	public override bool CanConvert(Type objectType)
	{
		return typeof(T).IsAssignableFrom(objectType);
	}

	public override bool CanWrite { get { return false; } }

	public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
	{
		if (reader.TokenType == JsonToken.Null)
			return null;
		return Create(objectType, JObject.Load(reader));
	}

	public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	{
		throw new NotSupportedException();
	}
}
