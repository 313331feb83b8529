// Stand-in for Mono.Android's Android.Widget: FrameLayout, TextView, EditText and Space, as the
// Android head calls them. Nothing is drawn here.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }

    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
        }
    }

    public sealed class Space : View
    {
        public Space(Context context)
            : base(context)
        {
        }
    }
}
