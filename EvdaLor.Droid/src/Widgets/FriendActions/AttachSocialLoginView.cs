/*
 * Builds a vertical prompt card with a grey centred line of text, a full-width button and a second
 * grey line, separated by spacer views. The constructor creates and styles the button, and
 * PopulateLayout builds the two text views and adds all children in order. UpdateData binds the
 * button to a ProfileAttacher's LoginVkCommand, so the button has no command until data is bound.
 */
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Views;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Droid.Widgets.FriendActions
{
    internal class AttachSocialLoginView : LinearLayout, ICellView
    {
        private readonly bool isRoot;
        private readonly TextButton buttonView;

        /// <summary>
        /// isRoot is used only to pick the minimum width in PopulateLayout.
        /// </summary>
        public AttachSocialLoginView(Android.Content.Context context, bool isRoot = false) : base(context)
        {
            this.isRoot = isRoot;

            this.buttonView = new TextButton (context) 
            {
                Typeface = Themes.Bold,
                Text = AppResources.LoginAttachVk
            };
            this.buttonView.SetTextColor(Themes.WhiteFontColor);
            this.buttonView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.MediumFontSize);
            // The normal and pressed colours come from the shared Xamarin.Forms application
            // resources under "VkColor" and "VkColorPressed" and are cast to Color, so both keys
            // must hold colours by the time this view is constructed.
            this.buttonView.SetVisualStyle(
                ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["VkColor"]).ToAndroid(),
                ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["VkColorPressed"]).ToAndroid());
        }

        public void PopulateLayout()
        {
            Orientation = Orientation.Vertical;

            // A root view is at least the root panel width wide, otherwise at least the sub-page
            // width, both converted with ToPixels.
            SetMinimumWidth(isRoot ? RootPage.PanelWidth.ToPixels() : SubPage.Width.ToPixels());
            SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);


            var introView = new TextView(Context)
            {
                Typeface = Themes.Regular,
                Gravity = GravityFlags.CenterHorizontal,
                Text = AppResources.NewsFriendsInviteVk
            };

            var introView2 = new TextView(Context)
            {
                Typeface = Themes.Regular,
                Gravity = GravityFlags.CenterHorizontal,
                Text = AppResources.NewsFriendsInviteVkNoSpam
            };

            introView.SetTextColor(Themes.GreyFontColor);
            introView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.SmallFontSize);

            introView2.SetTextColor(Themes.GreyFontColor);
            introView2.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.SmallFontSize);

            AddView(introView);
            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));
            // The button stretches to the card width inside the padding and has the fixed height
            // Themes.NormalButtonHeight.
            AddView(this.buttonView, new LayoutParams(LayoutParams.MatchParent, Themes.NormalButtonHeight));
            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));
            AddView(introView2);
        }

        public void UpdateData(object data)
        {
            // This is a hard cast, so any data that is not a ProfileAttacher throws
            // InvalidCastException.
            var attacher = (ProfileAttacher)data;
            this.buttonView.Command = attacher.LoginVkCommand;
        }
    }
}
