/*
 * Dark horizontal banner for connection problems, with a message that fills the free width and a
 * small close icon that hides the banner. Callers drive it through SetState, which both toggles
 * visibility and picks the server-timeout or no-internet message.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.Mvvm;

namespace EvdaLor.Droid.Widgets
{
    class ServerErrorWidget: LinearLayout
    {
        readonly TextView textView;
        readonly IconButton button;

        public ServerErrorWidget(Context context): base(context)
        {
            Orientation = Orientation.Horizontal;

            textView = new TextView(context)
            {
                Gravity = GravityFlags.Center,
                Typeface = Themes.Regular,
                Text = AppResources.NoInternet
            };
            textView.SetTextSize(ComplexUnitType.Sp, (float)EvdaLor.Const.Fonts.MediumFontSize);
            textView.SetTextColor(Themes.WhiteFontColor);

            button = new IconButton(context);
            // Invisible rather than Gone, so the banner still keeps its space in the layout after
            // it is closed.
            button.Command = new SyncCommand(() => Visibility = ViewStates.Invisible);
            button.SetVisualStyle(Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent);
            button.SetImageResource(Resource.Drawable.close);

            // Width 0 with weight 1 gives the text all the width left after the button.
            AddView(textView, new LayoutParams(0, LayoutParams.MatchParent, 1));
            // Integer division runs first. A height of 120 gives 80, and a height of 100 gives 33
            // * 2 = 66.
            AddView(button, new LayoutParams(Themes.NormalButtonHeight / 3 * 2, Themes.NormalButtonHeight / 3 * 2) { Gravity = GravityFlags.CenterVertical });

            SetBackgroundColor(Themes.DarkFontColor);
            SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
        }

        public void SetState(bool needShow, bool hasInternet)
        {
            // Any exception is swallowed, so a failure ends the call silently, possibly after the
            // visibility has already changed.
            try
            {
                Visibility = needShow ? ViewStates.Visible : ViewStates.Invisible;
                textView.Text = hasInternet ? AppResources.ServerTimeout : AppResources.NoInternet;
            } catch (System.Exception)
            {
            }
        }
    }
}
