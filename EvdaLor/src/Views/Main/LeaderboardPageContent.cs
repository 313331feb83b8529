/*
 * Native content view for the leaderboard that places itself at the root page's portrait and
 * landscape content bounds and passes visible-range reports and scroll requests on to the two
 * objects given to its constructor. When built with nulls, as LeaderboardPage does on Android,
 * every forwarding call becomes a no-op.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.Views.Widgets.Hero;
using System;
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Main
{
    class LeaderboardPageContent : NativeContentView<HeroViewModel>, IVisibleRangeListener, IScrollToPosition
    {
        public LeaderboardPageContent(IVisibleRangeListener listener, IScrollToPosition scrollToPosition)
        {
            this.listener = listener;
            this.scrollToPosition = scrollToPosition;
            SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty,RootPage.PortraitContentBounds);
            SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, RootPage.LandscapeContentBounds);
            SetValue(AbsoluteLayout.LayoutFlagsProperty, RootPage.Flags);
        }

        private readonly IVisibleRangeListener listener;
        private readonly IScrollToPosition scrollToPosition;

        public void OnVisibleRangeChanged(int firstIndex, int lastIndex)
        {
            // With a null listener the report is simply dropped.
            listener?.OnVisibleRangeChanged(firstIndex,lastIndex);
        }

        public void SetNativeScrollToRequest(Action<int, ScrollToPosition, bool> scrollToPositionNative)
        {
            // Passes the native scroll callback up so the owner can later scroll this list through
            // ScrollToPosition.
            scrollToPosition?.SetNativeScrollToRequest(scrollToPositionNative);
        }

        public void ScrollToPosition(int position, ScrollToPosition positionType, bool animate)
        {
            scrollToPosition?.ScrollToPosition(position, positionType, animate);
        }
    }
}
