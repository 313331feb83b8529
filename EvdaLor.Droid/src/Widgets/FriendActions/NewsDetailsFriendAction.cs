/*
 * Shows a friend's comment on a news item as a card with a FriendActionHeader, a thin separator,
 * and the comment text as a tappable button of up to four lines. On a phone the card gets a flat
 * background, and on other devices it gets a bordered drawable with a 1 dp border. The same
 * navigateToNewsCommand is given to the header and to the text button, and UpdateData points both
 * at the same News object, so tapping either one opens that item.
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
using FFImageLoading.Extensions;

namespace EvdaLor.Droid.Widgets.FriendActions
{
    internal class NewsDetailsFriendAction : LinearLayout, ICellView
    {
        private readonly FriendActionHeader header;
        private readonly TextButton details;


        public NewsDetailsFriendAction(Android.Content.Context context, ICommand showProfileCommand, ICommand navigateToNewsCommand) : base(context)
        {
            this.header = new FriendActionHeader (context, showProfileCommand, false);
            this.header.SetNavigateCommand (navigateToNewsCommand);
            this.details = new TextButton(context)
            {
                Gravity = GravityFlags.FillHorizontal,
                Typeface = Themes.Regular,
                Ellipsize = TextUtils.TruncateAt.End,
                Command = navigateToNewsCommand
            };
            // Long comments are cut to four lines, with an ellipsis at the end.
            this.details.SetMaxLines(4);
            this.details.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.MediumFontSize);
            this.details.SetTextColor(Themes.DarkFontColor);;
            this.details.SetVisualStyle(Color.Transparent, Themes.FadeWhiteColor);;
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

            this.header.PopulateLayout ();

            AddView((View)this.header);
            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));

            // The separator is 2 px tall and as wide as the panel minus the left and right
            // padding. For example, a 600 px panel with Spacing 20 gives a 560 px line.
            AddView(lineView, RootPage.PanelWidth.ToPixels() - 2 * Themes.Spacing, 2);

            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));

            AddView(this.details);
        }

        public void UpdateData(object data)
        {
            var action = (IUserAction)data;

            // The action must carry a News as AffectedItem and a Comment as ActionResult; any
            // other type throws InvalidCastException.
            var news = (News)(action.AffectedItem);
            var comment = (Comment)(action.ActionResult);

            // The header receives the whole action, not just the news item.
            this.header.UpdateData (data);

            this.header.SetNavigateParametr(news);
            this.details.CommandParameter = news;

            this.details.Text = comment.Text;
        }
    }
}
