/*
 * A wrap-content FrameLayout that holds dialog content. Its single child is the Forms view,
 * rendered through Xamarin.Forms Platform and wrapped in a FormsViewContainer that is given the
 * full-screen flag.
 */
namespace EvdaLor.Droid.Renderers
{
    using Android.Content;
    using Android.Views;
    using Android.Widget;
    using EvdaLor.Droid.Renderers.NativeCollections;
    using Xamarin.Forms.Platform.Android;

    internal sealed class DialogView : FrameLayout
    {
        public DialogView(Context context, Xamarin.Forms.View formsView, bool isFullScreen)
            : base(context)
        {
            this.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);            
            this.AddView(this.CreateHeader(formsView, isFullScreen));            
        }        

        /// <summary>
        /// Returns null when there is no Forms view. Otherwise it registers the new renderer with
        /// SetRenderer, so Forms maps the view to this native renderer.
        /// </summary>
        private View CreateHeader(Xamarin.Forms.View formsView, bool isFullScreen)
        {
            if (formsView == null)
            {
                return null;
            }

            var formsContainer = new FormsViewContainer(this.Context, isFullScreen);
            var platform = Platform.CreateRenderer(formsView);
            formsContainer.Child = platform;
            Platform.SetRenderer(formsView, platform);
            return formsContainer;
        }
    }
}
