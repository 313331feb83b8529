/*
 * Shows a friend's page comment behind a spoiler until the reader reveals it. Below a
 * FriendActionHeader and a separator is a row holding a spoiler icon, a spacer and the text
 * button, followed by a right-aligned read-more button. UpdateData picks one of two states from
 * the action's IsExpanded flag. The collapsed state shows the icon and placeholder text and wires
 * both buttons to an unspoiler command. The expanded state hides the icon and spacer, shows the
 * comment text, and wires both buttons to the action's NavigateToCommentCommand. Because the flag
 * is stored on the action, a reveal survives rebinding the same action.
 */
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Text;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using FFImageLoading.Extensions;
using System;

namespace EvdaLor.Droid.Widgets.FriendActions
{
    internal class PageCommentDetailsFriendAction : LinearLayout, ICellView
    {
        private readonly FriendActionHeader header;
        private readonly TextButton details;
        private readonly WithArrowButton readMore;
        private readonly LinearLayout messageLayout;
        private readonly ImageView image;
        private readonly View spoilerSpaceView;

        /// <summary>
        /// All children are created here so that UpdateData can restyle them. PopulateLayout
        /// attaches them, and calling it a second time would try to add views that already have a
        /// parent.
        /// </summary>
        public PageCommentDetailsFriendAction(Android.Content.Context context, ICommand showProfileCommand) : base(context)
        {
            this.header = new FriendActionHeader(context, showProfileCommand, false);

            this.details = new TextButton(context)
            {
                Gravity = GravityFlags.FillHorizontal,
                Typeface = Themes.Regular,
                Ellipsize = TextUtils.TruncateAt.End
            };
            this.details.SetMaxLines(4);
            this.details.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.MediumFontSize);
            this.details.SetTextColor(Themes.DarkFontColor);
            this.details.SetVisualStyle(Color.Transparent, Themes.FadeWhiteColor);

            this.readMore = new WithArrowButton(context);

            this.messageLayout = new LinearLayout(context)
            {
                Orientation = Orientation.Horizontal,
            };

            this.image = new ImageView(context);
            this.image.SetImageResource(Resource.Drawable.spoiler_ic);
            this.image.SetScaleType(ImageView.ScaleType.FitCenter);

            // The spacer is kept as a field rather than created inline, so its visibility can be
            // switched together with the icon.
            this.spoilerSpaceView = Themes.GetSpaceView(base.Context, Themes.Spacing, true);
        }

        public void PopulateLayout()
        {
            this.Orientation = Orientation.Vertical;

            View lineView = new View(base.Context);
            lineView.SetBackgroundColor(Themes.GreyFontColor);

            if (App.DeviceInfo.IsPhone)
            {
                this.SetBackgroundColor (Themes.ReviewBackColor);
            }
            else 
            {
                this.SetBackgroundDrawable (UIExtensions.GetBordeDrawable (Themes.AccordionHeaderColor, Themes.ReviewBackColor, 1.DpToPixels ()));    
            }


            this.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

            // The icon gets a fixed width of FeedLayout.PageCommentAlertWidth in pixels, the row's
            // full height, and no weight.
            this.messageLayout.AddView((View)this.image,
                new LinearLayout.LayoutParams(
                    FeedLayout.PageCommentAlertWidth.ToPixels(), LayoutParams.MatchParent, 0));


            this.messageLayout.AddView(this.spoilerSpaceView);
            // Zero width with weight 1 lets the text take whatever width the icon and spacer
            // leave. When both are Gone, the text spans the whole row.
            this.messageLayout.AddView((View)this.details, new LinearLayout.LayoutParams(0, LayoutParams.WrapContent, 1));

            this.header.PopulateLayout ();

            AddView((View)this.header);
            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));

            AddView(lineView, RootPage.PanelWidth.ToPixels() - 2 * Themes.Spacing, 2);

            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));

            AddView(this.messageLayout, new LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));    

            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));
            AddView((View)this.readMore, new LayoutParams(
                ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent){Gravity = GravityFlags.Right});    
        }

        public void UpdateData(object data)
        {
            var action = (FriendAction)data;

            this.header.UpdateData (data);

            // Any value other than true selects the spoiler state.
            if (action.IsExpanded == true)
            {
                ConfigureExpanded(action);
            }
            else 
            {
                ConfigureSpoiler(action);    
            }
        }

        void ConfigureExpanded(FriendAction action)
        {
            // Gone is used rather than Invisible, so the hidden icon and spacer give their width
            // back to the text.
            this.image.Visibility = ViewStates.Gone;
            this.spoilerSpaceView.Visibility = ViewStates.Gone;

            this.readMore.Text = AppResources.FeedUserOpen;
            this.readMore.Command = action.NavigateToCommentCommand;
            this.details.Command = action.NavigateToCommentCommand;
            this.details.CommandParameter = action;
            this.readMore.CommandParameter = action;

            // The expanded state requires ActionResult to be a PageComment; any other type makes
            // this cast throw.
            this.details.Text = ((PageComment)(action.ActionResult)).Text;
        }

        void ConfigureSpoiler(FriendAction action)
        {
            // A fresh command is built on every collapsed bind, and it captures this view and the
            // current action.
            var unspoiler = GetUnspoilerCommand(action);

            this.image.Visibility = ViewStates.Visible;
            this.spoilerSpaceView.Visibility = ViewStates.Visible;
            this.readMore.Command = unspoiler;
            this.details.Command = unspoiler;

            this.readMore.Text = AppResources.FeedUserShowComment;
            this.details.Text = AppResources.FeedUserSpoiler;
        }

        private SyncCommand GetUnspoilerCommand(FriendAction action)
        {
            return new SyncCommand((Action)(() =>
            {
                // The flag is set before reconfiguring, so a later UpdateData with this action
                // stays expanded instead of returning to the spoiler. ConfigureExpanded then
                // switches this view in place, without a rebind.
                action.IsExpanded = true;

                ConfigureExpanded(action);
            }));    
        }
    }
}
