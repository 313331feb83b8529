// Stand-in for Mono.Android's Android.OS: Bundle, Parcel and the Parcelable peers, as the bindings
// name them.
using Android.Runtime;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }

    public sealed class Parcel : Java.Lang.Object
    {
    }

    public interface IParcelable : IJavaObject
    {
    }

    public interface IParcelableCreator : IJavaObject
    {
    }

    public enum ParcelableWriteFlags
    {
    }
}
