/*
 * Lays out a user summary: a square avatar on the left and, to its right, a level and nickname
 * line above an elapsed-time line. A FadeButton covers everything and runs the profile command
 * with the user as parameter. OnMeasure derives the child rectangles in dp from the measure specs
 * and stores them. OnLayout only places children into those stored rectangles, so it relies on a
 * prior measure pass.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvdaLor.Converters;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.DataModel;
using FFImageLoading.Extensions;
using Square.Picasso;
using Xamarin.Forms;

namespace EvdaLor.Droid.Widgets
{
    internal class UserInfoWidget : ViewGroup
    {
        private readonly AvatarWidget avatar;
        private readonly TextView level;
        private readonly TextView nickname;
        private readonly TextView elapsed;
        private readonly FadeButton button;
        private readonly LinearLayout nickLayout;
        /// <summary>
        /// Rectangles are in dp, taken from the measure specs and recomputed on every measure pass.
        /// </summary>
        private Rectangle avatarRect;
        private Rectangle nicknameRect;
        private Rectangle elapsedRect;
        private Rectangle allRect;
        private readonly double spacing;

        public UserInfoWidget(Context context, System.Windows.Input.ICommand profileCommand) : base(context)
        {
            spacing = Const.General.Spacing;

            avatar = new AvatarWidget(context);

            level = new TextView(context)
            {
                Typeface = Themes.Bold,
                Gravity = GravityFlags.CenterVertical
            };
            level.SetTextColor(Themes.BlueFontColor);
            level.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)Const.Fonts.ExtraLargeFontSize);

            nickname = new TextView(context)
            {
                Typeface = Themes.Bold,
                Gravity = GravityFlags.CenterVertical,
                Ellipsize = TextUtils.TruncateAt.End,
            };
            nickname.SetTextColor(Themes.DarkFontColor);
            nickname.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)Const.Fonts.ExtraLargeFontSize);
            nickname.SetMaxLines(1);

            elapsed = new TextView(context)
            {
                Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                Typeface = Themes.Bold,
            };
            elapsed.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
            elapsed.SetTextColor(Themes.GreyFontColor);

            button = new FadeButton(context);
            button.Command = profileCommand;
            nickLayout = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            nickLayout.DividerPadding = (int)spacing;
            nickLayout.AddView(level);
            // A spacer of half the spacing separates the level from the nickname.
            nickLayout.AddView(Themes.GetSpaceView(context, spacing / 2, true));
            nickLayout.AddView(nickname);

            AddView(avatar);
            AddView(nickLayout);
            AddView(elapsed);
            // Added last, the button is drawn on top and gets touches across the whole widget
            // before the other children.
            AddView(button);
        }

        public void Update(User user, TimeSpan elapsedTime, string badgeUrl)
        {
            level.Text = user.Level.ToString();
            nickname.Text = user.NickName;
            avatar.SetData(user.SmallAvatarUrl, badgeUrl, false, null, null);
            elapsed.Text = ElapsedTime.Convert(elapsedTime);
            // Only the parameter changes here; the command is fixed at construction.
            button.CommandParameter = user;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {

            double width = widthMeasureSpec.GetDpFromMeasureSpec();
            double height = heightMeasureSpec.GetDpFromMeasureSpec();
            // The avatar takes a height-sized square, one spacing gap follows, and the rest is the
            // text column. For a 300 by 60 dp area with spacing 10, remainder is 230. The nickname
            // line is then at x 70, y 0, 230 by 30, and the elapsed line at x 70, y 30, 230 by 30.
            double remainder = width - (height + spacing);
            allRect = new Rectangle(0, 0, width, height);
            avatarRect = new Rectangle(0, 0, height, height);
            nicknameRect = new Rectangle(width - remainder, 0, remainder, height / 2);
            elapsedRect = new Rectangle(width - remainder, height / 2, remainder, height / 2);

            avatar.Measure(avatarRect);
            nickLayout.Measure(nicknameRect);
            elapsed.Measure(elapsedRect);
            button.Measure(allRect);

            // The base call sets this view's own size from the specs.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // The l, t, r and b arguments are unused; positions come from the rectangles stored by
            // OnMeasure.
            avatar.Layout(avatarRect);
            nickLayout.Layout(nicknameRect);
            elapsed.Layout(elapsedRect);
            button.Layout(allRect);
        }
    }
}
