// Stand-in for Mono.Android's Java.IO: java.io.File as the bindings pass it.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
    }
}
