/*
 * Turns any object or string into Base64 text and back. CompressObject serializes an object to
 * JSON with Newtonsoft.Json, and Compress then encodes it as UTF-8, compresses it with CLZF2 and
 * encodes it as Base64. DecompressObject runs the same steps in reverse and deserializes with the
 * converter it is given.
 */
using System.IO.Compression;
using System.Text;
using UnityEngine;

public static class CompressionExtension
{
    public static string CompressObject(this object obj)
    {
        if (obj == null)
            return null;

        string json = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        return Compress(json);
    }

    public static T DecompressObject<T>(this string compressed, Newtonsoft.Json.JsonConverter converter) where T : class
    {
        if (compressed.IsNullOrEmpty())
            return null;

        string json = Decompress(compressed);
        return json.DeserializeObject<T>(converter);
    }

    public static string Compress(this string str)
    {
        // Only null returns null here, so an empty string is still encoded and compressed.
        if (str == null)
            return null;

        byte[] bytes = Encoding.UTF8.GetBytes(str);
        byte[] compressed = CLZF2.Compress(bytes);
        return System.Convert.ToBase64String(compressed);
    }

    public static string Decompress(this string base64)
    {
        // Null or empty text returns null before any Base64 decoding is tried.
        if (base64.IsNullOrEmpty())
            return null;

        byte[] compressed = System.Convert.FromBase64String(base64);
        byte[] bytes = CLZF2.Decompress(compressed);
        return Encoding.UTF8.GetString(bytes);
    }
}
