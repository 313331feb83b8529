/*
 * Json.NET wrappers with default settings; the new() constraint limits both to types with a public
 * parameterless constructor.
 */
using Newtonsoft.Json;

namespace EvdaLor.Utils
{
    internal static class SerializeExtensins
    {
        public static T Deserialize<T>(this string serialized) where T : new()
        {
            return JsonConvert.DeserializeObject<T>(serialized);
        }

        public static string Serialize<T>(this T data) where T : new()
        {
            return JsonConvert.SerializeObject(data);
        }
    }
}
