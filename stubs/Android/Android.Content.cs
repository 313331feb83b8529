// Stand-in for Mono.Android's Android.Content: Context, Intent and the DialogInterface peers, as
// the bindings name them.
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
    }

    public class Intent : Java.Lang.Object
    {
    }

    public interface IDialogInterface : IJavaObject
    {
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
    }
}
