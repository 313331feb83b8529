// Stand-in for Mono.Android's Android.Views: View, as the bindings name it.
namespace Android.Views
{
    public class View : Java.Lang.Object
    {
    }
}
