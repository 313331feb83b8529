/*
 * Builds the leaderboard screen from a top bar, a list content view and, on iOS, a floating
 * SelfView, and relays list events between them. The content view reports its visible rows to
 * OnVisibleRangeChanged, which stores the range and raises VisibleRangeChanged only when the range
 * differs from the last one. The content view also hands over a native scroll callback through
 * SetNativeScrollToRequest; ScrollToPosition, which SelfView can reach through its Scroller, then
 * invokes it.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Views.Widgets.Hero;
using System;
using Xamarin.Forms;

namespace EvdaLor.Views.Main
{
    class LeaderboardPage : OrientedSubPageView, IVisibleRangeListener, IScrollToPosition
    {
        private static readonly Style HeaderStyle =
            (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];

        /// <summary>
        /// Immutable pair of the first and last visible row indexes; its default value is 0 to 0.
        /// </summary>
        public struct VisibleRange
        {
            public VisibleRange(int firstIndex, int lastIndex)
            {
                FirstIndex = firstIndex;
                LastIndex = lastIndex;
            }

            public int FirstIndex { get; }
            public int LastIndex { get; }

            public override string ToString()
            {
                return $"visibleRange: {FirstIndex} : {LastIndex}";
            }

        }

        /// <summary>
        /// Null until the native list registers it, so scroll requests made before then are
        /// dropped.
        /// </summary>
        private Action<int, ScrollToPosition, bool> scrollToPositionNative;

        public LeaderboardPage()
        {
            var topBar = new RootPageTopBarView()
            {
                Content = new ExtLabel()
                {
                    Style = HeaderStyle,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Text = Localization.AppResources.HeroTitle,
                    WidthRequest = SubPage.MenuTextWidth,
                    HeightRequest = SubPage.MenuHeight
                }
            };

            selfView = new SelfView
            {
                IsVisible = false
            };

            Children.Add(topBar);

            // The first action runs on iOS and the second on Android; only the iOS branch wires
            // the content view back to this page and adds SelfView.
            Device.OnPlatform(
                () =>
                {
                    selfView.Scroller = this;
                    selfView.SetValue(AbsoluteLayout.LayoutFlagsProperty, AbsoluteLayoutFlags.XProportional);
                    // SelfView receives all rows and the user's own row from HeroViewModel
                    // bindings.
                    selfView.SetBinding(SelfView.AllItemsProperty, new Binding(nameof(HeroViewModel.Rows)));
                    selfView.SetBinding(SelfView.SelfRowProperty, new Binding(nameof(HeroViewModel.Self)));

                    Children.Add(new LeaderboardPageContent(this, this));
                    // Added after the content view so it draws above the list.
                    Children.Add(selfView);
                },
                () => Children.Add(new LeaderboardPageContent(null, null)));

            Children.Add(NativeContentView<HeroViewModel>.GetCacheActivityIndicator());
        }

        public VisibleRange VisibleIndexRange { get; private set; }

        public event EventHandler<VisibleRange> VisibleRangeChanged;

        private readonly SelfView selfView;

        public void OnVisibleRangeChanged(int firstIndex, int lastIndex)
        {
            // Because VisibleIndexRange starts at 0 to 0, a first report of (0, 0) raises no
            // event; repeated reports of an unchanged range are ignored too.
            if (firstIndex == VisibleIndexRange.FirstIndex && lastIndex == VisibleIndexRange.LastIndex)
            {
                return;
            }
            var args = new VisibleRange(firstIndex, lastIndex);
            VisibleIndexRange = args;
            VisibleRangeChanged?.Invoke(this, args);
        }

        public void SetNativeScrollToRequest(Action<int, ScrollToPosition, bool> scrollToPositionNative)
        {
            this.scrollToPositionNative = scrollToPositionNative;
        }

        public void ScrollToPosition(int position, ScrollToPosition positionType, bool animate)
        {
            scrollToPositionNative?.Invoke(position, positionType, animate);
        }
    }
}
