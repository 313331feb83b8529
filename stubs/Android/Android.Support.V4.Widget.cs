// Stand-in for the Android Support Library v4's Android.Support.V4.Widget (Xamarin.Android.Support):
// SwipeRefreshLayout, as the Android head calls it. Nothing is pulled here: a refresh starts only
// when the code sets it going.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context)
            : base(context)
        {
        }

        public bool Refreshing { get; set; }

        public void SetOnRefreshListener(IOnRefreshListener listener)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public interface IOnRefreshListener : IJavaObject
        {
            void OnRefresh();
        }
    }
}
