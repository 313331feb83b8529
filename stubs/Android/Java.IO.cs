// Stand-in for Mono.Android's Java.IO: java.io.File as the bindings and the Android head use it,
// and IOException.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File()
        {
        }

        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message)
            : base(message)
        {
        }
    }
}
