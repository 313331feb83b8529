// Stand-in for the Android Support Library v4's Android.Support.V4.View (Xamarin.Android.Support):
// ViewPager and PagerAdapter, as the Android head calls them. Nothing is swiped here: the pager keeps
// its adapter and current page.
using Android.Content;
using Android.Views;

namespace Android.Support.V4.View
{
    public class ViewPager : ViewGroup
    {
        public ViewPager(Context context)
            : base(context)
        {
        }

        public PagerAdapter Adapter { get; set; }

        public int CurrentItem { get; set; }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            CurrentItem = item;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            return null;
        }

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionUnchanged;
        }

        public void NotifyDataSetChanged()
        {
        }
    }
}
