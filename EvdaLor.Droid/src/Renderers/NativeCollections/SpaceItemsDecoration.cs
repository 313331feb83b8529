/*
 * Spaces grid items in a RecyclerView. Outer edges get the padding, and inner edges get half the
 * spacing on each side, so two neighbours add up to the full gap.
 */
using System;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Xamarin.Forms;
using Rect = Android.Graphics.Rect;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal class SpaceItemsDecoration : RecyclerView.ItemDecoration
	{
		private readonly int columnSpacing;
		private readonly int rowSpacing;
		private readonly int maxColumnsCount;
		private readonly Thickness padding;

		public SpaceItemsDecoration(int columnSpacing, int rowSpacing, int maxColumnsCount, Thickness padding = default(Thickness))
		{
			this.columnSpacing = columnSpacing;
			this.rowSpacing = rowSpacing;
			this.maxColumnsCount = maxColumnsCount;
			this.padding = padding;
		}

		public override void GetItemOffsets(Rect outRect, Android.Views.View view, RecyclerView parent, RecyclerView.State state)
		{
			int position = parent.GetChildLayoutPosition(view);

			// With fewer items than columns the row is shorter, so the last item of that single
			// row gets the right padding.
			int count = Math.Min(state.ItemCount, maxColumnsCount);

			int left = (int)padding.Left;
			int right = (int)padding.Right;
			int top = (int)padding.Top;
			int bottom = (int)padding.Bottom;

			bool firstInRow = position % count == 0;
			bool lastInRow = (position + 1) % count == 0;
			bool firstRow = position < count;
			// Example with 3 columns and 7 items: the last row starts at (7 - 1) / 3 * 3 = 6, so
			// only position 6 gets bottom padding, while position 4 gets half spacing on all four
			// sides.
			bool lastRow = position >= (state.ItemCount - 1) / maxColumnsCount * maxColumnsCount;

			outRect.Left = firstInRow ? left : columnSpacing / 2;
			outRect.Right = lastInRow ? right : columnSpacing / 2;
			outRect.Top = firstRow ? top : rowSpacing / 2;
			outRect.Bottom = lastRow ? bottom : rowSpacing / 2;
		}
	}
}
