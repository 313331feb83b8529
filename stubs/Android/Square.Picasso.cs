// Stand-in for Picasso (Square.Picasso), the image loader some widgets use, as the Android head calls
// it. There is no loader here: a load into an image view ends in error.
using System;
using Android.Content;
using Android.Widget;

namespace Square.Picasso
{
    public sealed class Picasso : Java.Lang.Object
    {
        private static readonly Picasso Instance = new Picasso();

        private Picasso()
        {
        }

        public static Picasso With(Context context)
        {
            return Instance;
        }

        public RequestCreator Load(string path)
        {
            return new RequestCreator();
        }
    }

    public sealed class RequestCreator : Java.Lang.Object
    {
        internal RequestCreator()
        {
        }

        public RequestCreator NoPlaceholder()
        {
            return this;
        }

        public RequestCreator Resize(int targetWidth, int targetHeight)
        {
            return this;
        }

        public RequestCreator OnlyScaleDown()
        {
            return this;
        }

        public RequestCreator CenterCrop()
        {
            return this;
        }

        public void Into(ImageView target, Action onSuccess, Action onError)
        {
            onError?.Invoke();
        }
    }
}
