/*
 * Shows the top three leaderboard rows as a podium. The First, Second and Third properties are
 * bound by name to the inherited BindingContext, and each change calls Update on the matching
 * TopUserView slot. Update fills that slot's labels and character, and points the slot's tap
 * button at the row's NavigateCommand. TopView creates the three buttons, hands one to each slot,
 * and places them in its own podium layout. The view's size is fixed by HeroLayout.TopViewBounds
 * rather than measured from its children.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Hero
{
    using Profile = EvdaLor.Const.Profile;

    /// <summary>
    /// Podium of the top three rows: first is centred at the top and second and third sit to the
    /// left and right, lowered by two spacings.
    /// </summary>
    internal class TopView : AbsoluteLayout
    {
        /// <summary>
        /// The new value goes straight to Update; when the bound property becomes null, the slot is
        /// cleared and hidden instead of keeping the previous row.
        /// </summary>
        public static readonly BindableProperty FirstProperty = BindableProperty.Create(
            "First",
            typeof(LeaderBoardRow),
            typeof(TopView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s, o, n) => ((TopView)s).first.Update((LeaderBoardRow)n));

        public static readonly BindableProperty SecondProperty = BindableProperty.Create(
            "Second",
            typeof(LeaderBoardRow),
            typeof(TopView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s, o, n) => ((TopView)s).second.Update((LeaderBoardRow)n));

        public static readonly BindableProperty ThirdProperty = BindableProperty.Create(
            "Third",
            typeof(LeaderBoardRow),
            typeof(TopView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s, o, n) => ((TopView)s).third.Update((LeaderBoardRow)n));

        /// <summary>
        /// The buttons are fields of TopView, not of the slots, because they are children of
        /// podiumLayout placed over the slots, while each slot only sets the command on the button
        /// it is given.
        /// </summary>
        private readonly FadeButton firstButton;
        private readonly FadeButton secondButton;
        private readonly FadeButton thirdButton;
        private readonly TopUserView first;
        private readonly TopUserView second;
        private readonly TopUserView third;

        public TopView()
        {
            this.firstButton = new FadeButton();
            this.secondButton = new FadeButton();
            this.thirdButton = new FadeButton();

            // The position caption comes from AppResources and is fixed for the life of each slot;
            // Update never changes it.
            this.first = new TopUserView(AppResources.LeaderFirst, this.firstButton);
            this.second = new TopUserView(AppResources.LeaderSecond, this.secondButton);
            this.third = new TopUserView(AppResources.LeaderThird, this.thirdButton);

            // The background spans the full width (proportional) but keeps a fixed height in
            // units.
            this.Children.Add(
                new Image { Source = "bg_profile_1.jpg", Aspect = Aspect.Fill, HeightRequest = HeroLayout.TopViewBounds.Height, },
                new Rectangle(0, 0, 1, HeroLayout.TopViewBounds.Height),
                AbsoluteLayoutFlags.WidthProportional);

            // Every slot has the same size: the character width, so the character image fills the
            // slot width, and the fixed TopUserViewHeight.
            var userSize = new Size(HeroLayout.CharacterSize.Width, HeroLayout.TopUserViewHeight);
            // Centres the first slot inside the podium's width. For example, a podium 300 wide and
            // a slot 100 wide give x = (300 - 100) / 2 = 100.
            var firstPosition = new Point((HeroLayout.TopViewBounds.Width - userSize.Width) / 2, 0);
            // The second slot is inset by DoubleSpacing from the left edge.
            var secondPosition = new Point(Const.General.DoubleSpacing, Const.General.Spacing * 2);
            // Mirrors the second slot: its right edge sits DoubleSpacing in from the podium's
            // right edge, so the two side slots are symmetric around the first.
            var thirdPosition = new Point(HeroLayout.TopViewBounds.Width - Const.General.DoubleSpacing - userSize.Width, Const.General.Spacing * 2);

            // Slot rectangles are in podiumLayout's own coordinates, so they stay valid wherever
            // podiumLayout itself is placed within TopView.
            var podiumLayout = new AbsoluteLayout();

            podiumLayout.Children.Add(this.first, new Rectangle(firstPosition, userSize));
            podiumLayout.Children.Add(this.second, new Rectangle(secondPosition, userSize));
            podiumLayout.Children.Add(this.third, new Rectangle(thirdPosition, userSize));

            // Buttons are added after the user views so they lie on top, with the same rectangles,
            // and catch the taps.
            podiumLayout.Children.Add(this.firstButton, new Rectangle(firstPosition, userSize));
            podiumLayout.Children.Add(this.secondButton, new Rectangle(secondPosition, userSize));
            podiumLayout.Children.Add(this.thirdButton, new Rectangle(thirdPosition, userSize));

            // Matches the background's fixed height so the image and the view line up.
            this.HeightRequest = HeroLayout.TopViewBounds.Height;
            // X is proportional at 0.5, so the podium is centred horizontally whatever the page
            // width.
            this.Children.Add(
                podiumLayout,
                new Rectangle(new Point(0.5, 0), HeroLayout.TopViewBounds.Size),
                AbsoluteLayoutFlags.XProportional);

            // Bindings take their values from the inherited BindingContext, which the bound
            // property names assume is a HeroViewModel.
            this.SetBinding(FirstProperty, nameof(HeroViewModel.First));
            this.SetBinding(SecondProperty, nameof(HeroViewModel.Second));
            this.SetBinding(ThirdProperty, nameof(HeroViewModel.Third));
        }

        public LeaderBoardRow First
        {
            get { return (LeaderBoardRow)this.GetValue(FirstProperty); }
            set { this.SetValue(FirstProperty, value); }
        }

        public LeaderBoardRow Second
        {
            get { return (LeaderBoardRow)this.GetValue(SecondProperty); }
            set { this.SetValue(SecondProperty, value); }
        }

        public LeaderBoardRow Third
        {
            get { return (LeaderBoardRow)this.GetValue(ThirdProperty); }
            set { this.SetValue(ThirdProperty, value); }
        }

        /// <summary>
        /// Ignores both constraints and always asks for the podium's fixed size, so the slots and
        /// background are never measured to size this view.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(HeroLayout.TopViewBounds.Size);
        }

        /// <summary>
        /// One podium slot; the tap button is owned and placed by TopView, and this slot only sets
        /// its command.
        /// </summary>
        private class TopUserView : StackLayout
        {
            /// <summary>
            /// These resources are looked up once, when TopUserView is first used, so changing them
            /// in the application resources afterwards does not restyle existing slots.
            /// </summary>
            private static readonly Style TextStyle = (Style)Application.Current.Resources["OpenSansBold"];
            private static readonly Color WhiteColor = (Color)Application.Current.Resources["WhiteFontColor"];
            private static readonly Color OrangeColor = (Color)Application.Current.Resources["Orange"];

            /// <summary>
            /// Only Command and CommandParameter are set on this button; its position and size
            /// belong to TopView.
            /// </summary>
            private readonly TouchView button;
            private readonly ExtLabel nickname;
            private readonly ExtLabel score;
            private readonly CharacterView character;

            public TopUserView(string positionText, TouchView button)
            {
                this.nickname = new ExtLabel
                    {
                        Style = TextStyle,
                        TextColor = WhiteColor,
                        FontSize = Fonts.MediumFontSize,
                        LineBreakMode = LineBreakMode.TailTruncation,
                    };
                this.score = new ExtLabel
                    {
                        Style = TextStyle,
                        TextColor = WhiteColor,
                        FontSize = Fonts.MediumFontSize,
                    };

                // The character is given an explicit width and height so the vertical stack cannot
                // shrink or stretch it.
                this.character = new CharacterView { WidthRequest = HeroLayout.CharacterSize.Width, HeightRequest = HeroLayout.CharacterSize.Height, AvatarPlaceholder = Profile.AvatarLargePlaceholderSource, };

                this.button = button;

                // Hidden until Update gets a row, so an empty podium place shows nothing.
                this.IsVisible = false;

                this.Padding = 0;
                this.Spacing = 0;

                var position = new ExtLabel { Text = positionText, Style = TextStyle, TextColor = OrangeColor, FontSize = Fonts.LargeFontSize };

                // Children stack vertically in this order: caption, nickname, character, and then
                // the cup and score row.
                this.Children.Add(position);
                this.Children.Add(this.nickname);
                this.Children.Add(this.character);
                this.Children.Add(
                    new StackLayout
                        {
                            Padding = 0,
                            Spacing = Const.General.HalfSpacing,
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.Center,
                            Children =
                                {
                                    new Image { Source = HeroLayout.CupOrangeImageSource, HeightRequest = Profile.IconWidth, WidthRequest = Profile.IconWidth},
                                    this.score,
                                },
                        });
            }

            /// <summary>
            /// Called from the property-changed callbacks each time First, Second or Third changes,
            /// and also when the binding first resolves.
            /// </summary>
            public void Update(LeaderBoardRow row)
            {
                // A null row also clears the command, so a hidden slot cannot navigate.
                if (row == null)
                {
                    this.button.CommandParameter = null;
                    this.button.Command = null;
                    this.nickname.Text = string.Empty;
                    this.score.Text = string.Empty;
                    this.character.Avatar = null;
                    this.character.Bage = null;
                    this.character.Skin = null;
                    this.IsVisible = false;
                    return;
                }

                // The row supplies its own command, and the parameter is the row itself, so a tap
                // navigates for whichever row the slot last received.
                this.button.CommandParameter = row;
                this.button.Command = row.NavigateCommand;
                this.nickname.Text = row.User.NickName;
                // Score is shown with its default ToString formatting, with no grouping or
                // abbreviation.
                this.score.Text = row.Score.ToString();
                this.character.Avatar = row.User.LargeAvatarUrl;
                this.character.Bage = row.User.Badge;
                this.character.Skin = row.User.Skin;
                this.IsVisible = true;
            }
        }
    }
}
