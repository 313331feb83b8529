/*
 * Adds rowSpacing pixels below every item, the last one included, and no offset on any other side.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal class VerticalSpacingItemsDecoration : RecyclerView.ItemDecoration
	{
		private readonly int rowSpacing;

		public VerticalSpacingItemsDecoration(int rowSpacing)
		{
			this.rowSpacing = rowSpacing;
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			outRect.Bottom = rowSpacing;
		}
	}
}
