/*
 * Compact shelf cell with a header height of zero, the small cover width and no extra views.
 */
using Android.Content;
using EvdaLor.Const;

namespace EvdaLor.Droid.Widgets.SingleCells
{
	internal class SimpleCompactView : BaseShelfSingleCell
	{
		public SimpleCompactView(Context context)
			: base(context, 0, SmallCover.CoverWidth, true)
		{
		}
	}
}
