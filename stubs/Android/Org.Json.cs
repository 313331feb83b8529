// Stand-in for Mono.Android's Org.Json: org.json.JSONObject as the bindings pass it.
namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
    }
}
