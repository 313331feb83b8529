// Stand-in for Mono.Android's Android.App: Activity, Application, Fragment, AlertDialog and the
// activity Result code, as the bindings name them.
namespace Android.App
{
    public class Activity : Android.Content.Context
    {
    }

    public class Application : Android.Content.Context
    {
    }

    public class Fragment : Java.Lang.Object
    {
    }

    public class AlertDialog : Java.Lang.Object
    {
    }

    public enum Result
    {
        Ok = -1,
    }
}
