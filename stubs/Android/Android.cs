// Stand-in for Mono.Android's Android namespace: the platform's own resource ids (Android.Resource),
// as the Android head names them.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int ProgressBarStyleHorizontal = 16842873;
            public const int StatePressed = 16842919;
        }
    }
}
