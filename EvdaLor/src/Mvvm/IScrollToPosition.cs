/*
 * Takes a native scroll callback through SetNativeScrollToRequest, and scroll requests with a
 * position, position type and animation flag.
 */
using System;

using Xamarin.Forms;

namespace EvdaLor.Mvvm
{
	interface IScrollToPosition
	{
        void SetNativeScrollToRequest(Action<int, ScrollToPosition, bool> scrollToPositionNative);
		void ScrollToPosition(int position, ScrollToPosition positionType, bool animate);
    }
}
