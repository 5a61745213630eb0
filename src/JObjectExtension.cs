using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class JObjectExtension
{
	/// <summary>
	/// The property key read as T through the optional converter; the default value when the
	/// property is missing or null.
	/// </summary>
	public static T ToObject<T>(this JObject jObject, string key, JsonConverter converter = null)
	{
		JToken token = jObject[key];
		if (token == null || token.Type == JTokenType.Null)
			return default(T);
		if (converter == null)
			return token.ToObject<T>();

		var serializer = new JsonSerializer();
		serializer.Converters.Add(converter);
		return token.ToObject<T>(serializer);
	}
}
