using System.IO.Compression;
using System.Text;
using UnityEngine;

public static class CompressionExtension
{
    /// <summary>
    /// A null object gives null. Anything else is serialized to JSON with default Newtonsoft
    /// settings, then passed through Compress.
    /// </summary>
    public static string CompressObject(this object obj)
    {
        if (obj == null)
            return null;

        string JSON = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        string JSON_B_CLZF_Info_1 = Compress(JSON);
        return JSON_B_CLZF_Info_1;
    }

    /// <summary>
    /// A null or empty input gives null, not an exception.
    /// </summary>
    public static T DecompressObject<T>(this string JSON_Compressed, Newtonsoft.Json.JsonConverter converter) where T : class
    {
        if (JSON_Compressed.IsNullOrEmpty())
            return null;

        string JSON = Decompress(JSON_Compressed);
        T ret = JSON.DeserializeObject<T>(converter);
        return ret;
    }

    /// <summary>
    /// The steps are UTF-8 bytes, then CLZF2, then Base64, so the result stays storable as text.
    /// Decompress undoes them in reverse order.
    /// </summary>
    public static string Compress(this string str)
    {
        if (str == null)
            return null;

        byte[] b = Encoding.UTF8.GetBytes(str);
        byte[] uncompressed_b = CLZF2.Compress(b);
        string str_b_clzf = System.Convert.ToBase64String(uncompressed_b);
        return str_b_clzf;
    }

    public static string Decompress(this string str_b_clzf_s)
    {
        if (str_b_clzf_s.IsNullOrEmpty())
            return null;

        // The input must be Base64 text, or Convert throws FormatException.
        byte[] uncompressed_b2 = System.Convert.FromBase64String(str_b_clzf_s);
        byte[] b2 = CLZF2.Decompress(uncompressed_b2);
        string str = Encoding.UTF8.GetString(b2);
        return str;
    }
}
